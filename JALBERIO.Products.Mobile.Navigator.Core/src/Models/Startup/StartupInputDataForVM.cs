using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;

using System;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup
{
	/// <summary>
	/// This consists of all data required when the actual StartupPage Page is displayed
	/// </summary>
	public class StartupInputDataForVM
	{
		public string Model { get; set; }
		public string ModelDisplay { get; set; }

		public string SerialNumber { get; set; }

		public string ProductShortDescription { get; set; }
		public StartupFormModel StartupInstance { get; set; }

		public string FullModelNumber { get; set; }

		public DateTime StartupDate { get; set; }

		public StartupInputDataForVM()
		{
			// Defaults to the current UTC time; convert before showing as local time.
			this.StartupDate = DateTime.UtcNow;
		}
	}
}
