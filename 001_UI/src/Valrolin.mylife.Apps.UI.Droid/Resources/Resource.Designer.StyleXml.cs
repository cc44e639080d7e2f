#pragma warning disable 1591

namespace Valrolin.mylife.Apps.UI.Droid {
	
	
	public partial class Resource {
		
		public partial class Style {
			
			/// <summary>
			/// Runs ResourceIdManager.UpdateIdValues once, before the nested class is first used.
			/// </summary>
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Private constructor: this class only holds resource id constants.
			/// </summary>
			private Style() {
			}
		}

		public partial class Xml {
			
			// aapt resource value: 0x7f060000
			public const int chart_palettes_dark_selected = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int chart_palettes_default_dark = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int chart_palettes_default_light = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int chart_palettes_light_selected = 2131099651;

			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
