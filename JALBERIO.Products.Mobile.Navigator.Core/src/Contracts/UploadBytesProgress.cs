/*
 * Holds the sent and total byte counts for one file's upload and derives the progress values from
 * them.
 */
using System;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public class UploadBytesProgress
	{
		public UploadBytesProgress(string fileName, int bytesSended, int totalBytes)
		{
			Filename = fileName;

			BytesSended = bytesSended;

			TotalBytes = totalBytes;
		}

		public int TotalBytes { get; private set; }

		public int BytesSended { get; private set; }

		/// <summary>
		/// This is a fraction, not a percent: 512 of 2048 bytes gives 0.25. A TotalBytes of 0 gives
		/// NaN or infinity, because float division does not throw.
		/// </summary>
		public float PercentComplete { get { return (float)BytesSended / (float)TotalBytes; } }

		public string Filename { get; private set; }

		public bool IsFinished => BytesSended.Equals(TotalBytes);
	}
}
