/*
 * Routing effect resolved under the id "JALBERIO.DynamicColorUnderlineEffect". It carries a
 * KeepTransparent flag and a fixed Secondary name.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Effects
{
    public class DynamicColorUnderlineEffect : RoutingEffect 
    {
        public bool KeepTransparent { get; set; }

        public string Secondary 
        { 
            get { return "Secondary"; }
            
        }
        public DynamicColorUnderlineEffect() : base ("JALBERIO.DynamicColorUnderlineEffect")
        { }
    }
}
