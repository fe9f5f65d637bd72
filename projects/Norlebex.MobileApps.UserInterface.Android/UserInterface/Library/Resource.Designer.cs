#pragma warning disable 1591

namespace Norlebex.MobileApps.UserInterface.Library {
	
	// Aapt.exe generated file
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public  class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public  class Attribute {
			
			// aapt resource value: 0x7f01000a
			public static int alignment = 2130771978;
			
			// aapt resource value: 0x7f010001
			public static int buttonBackground = 2130771969;
			
			// aapt resource value: 0x7f010002
			public static int buttonTextColor = 2130771970;
			
			// aapt resource value: 0x7f010007
			public static int center = 2130771975;
			
			// aapt resource value: 0x7f01000d
			public static int centerItemDrawable = 2130771981;
			
			// aapt resource value: 0x7f01000e
			public static int centerItemSelectedDrawable = 2130771982;
			
			// aapt resource value: 0x7f010003
			public static int dividerColor = 2130771971;
			
			// aapt resource value: 0x7f010000
			public static int fontPath = 2130771968;
			
			// aapt resource value: 0x7f010009
			public static int interItemSpace = 2130771977;
			
			// aapt resource value: 0x7f01000b
			public static int itemDrawable = 2130771979;
			
			// aapt resource value: 0x7f010008
			public static int itemHeight = 2130771976;
			
			// aapt resource value: 0x7f01000c
			public static int itemSelectedDrawable = 2130771980;
			
			// aapt resource value: 0x7f010004
			public static int maximum = 2130771972;
			
			// aapt resource value: 0x7f010005
			public static int minimum = 2130771973;
			
			// aapt resource value: 0x7f01000f
			public static int selectedBackgroundColor = 2130771983;
			
			// aapt resource value: 0x7f010011
			public static int selectedDisabledBackgroundColor = 2130771985;
			
			// aapt resource value: 0x7f010010
			public static int unselectedBackgroundColor = 2130771984;
			
			// aapt resource value: 0x7f010012
			public static int unselectedDisabledBackgroundColor = 2130771986;
			
			// aapt resource value: 0x7f010006
			public static int value = 2130771974;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public  class Color {
			
			// aapt resource value: 0x7f040005
			public static int control_disabled = 2130968581;
			
			// aapt resource value: 0x7f040000
			public static int default_background = 2130968576;
			
			// aapt resource value: 0x7f040001
			public static int pressed_background = 2130968577;
			
			// aapt resource value: 0x7f040004
			public static int text_disabled = 2130968580;
			
			// aapt resource value: 0x7f040002
			public static int text_green = 2130968578;
			
			// aapt resource value: 0x7f040003
			public static int text_red = 2130968579;
			
			// aapt resource value: 0x7f040006
			public static int transparent = 2130968582;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public  class Dimension {
			
			// aapt resource value: 0x7f050000
			public static int segmentedradio_button_conner_radius = 2131034112;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public  class Drawable {
			
			// aapt resource value: 0x7f020000
			public static int check_disabled = 2130837504;
			
			// aapt resource value: 0x7f020001
			public static int check_enabled = 2130837505;
			
			// aapt resource value: 0x7f020002
			public static int checkmark = 2130837506;
			
			// aapt resource value: 0x7f020003
			public static int SegmentedRadio_checked_default = 2130837507;
			
			// aapt resource value: 0x7f020004
			public static int SegmentedRadio_checked_left = 2130837508;
			
			// aapt resource value: 0x7f020005
			public static int SegmentedRadio_checked_middle = 2130837509;
			
			// aapt resource value: 0x7f020006
			public static int SegmentedRadio_checked_right = 2130837510;
			
			// aapt resource value: 0x7f020007
			public static int SegmentedRadio_unchecked_default = 2130837511;
			
			// aapt resource value: 0x7f020008
			public static int SegmentedRadio_unchecked_left = 2130837512;
			
			// aapt resource value: 0x7f020009
			public static int SegmentedRadio_unchecked_middle = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public static int SegmentedRadio_unchecked_right = 2130837514;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public  class Id {
			
			// aapt resource value: 0x7f080003
			public static int MessageBanner_IconImageView = 2131230723;
			
			// aapt resource value: 0x7f080002
			public static int MessageBanner_MainLayout = 2131230722;
			
			// aapt resource value: 0x7f080004
			public static int MessageBanner_MessageTextView = 2131230724;
			
			// aapt resource value: 0x7f080005
			public static int SingleFragmentActivity_FragmentContainer = 2131230725;
			
			// aapt resource value: 0x7f080000
			public static int left = 2131230720;
			
			// aapt resource value: 0x7f080001
			public static int right = 2131230721;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public  class Layout {
			
			// aapt resource value: 0x7f030000
			public static int EnumRadioButton = 2130903040;
			
			// aapt resource value: 0x7f030001
			public static int EnumRadioButtonDivider = 2130903041;
			
			// aapt resource value: 0x7f030002
			public static int MessageBanner = 2130903042;
			
			// aapt resource value: 0x7f030003
			public static int SingleFragmentActivity = 2130903043;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public  class String {
			
			// aapt resource value: 0x7f060000
			public static int Hello = 2131099648;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public  class Style {
			
			// aapt resource value: 0x7f070001
			public static int EnumRadioButtonDividerStyle = 2131165185;
			
			// aapt resource value: 0x7f070000
			public static int EnumRadioButtonStyle = 2131165184;
			
			// aapt resource value: 0x7f070002
			public static int ModalDialogStyle = 2131165186;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public  class Styleable {
			
			// aapt resource value: { 0x7f010001,0x7f010002,0x7f010003 }
			public static int[] EnumRadioGroup = new int[] {
					2130771969,
					2130771970,
					2130771971};
			
			// aapt resource value: 0
			public static int EnumRadioGroup_buttonBackground = 0;
			
			// aapt resource value: 1
			public static int EnumRadioGroup_buttonTextColor = 1;
			
			// aapt resource value: 2
			public static int EnumRadioGroup_dividerColor = 2;
			
			// aapt resource value: { 0x7f010004,0x7f010005,0x7f010006,0x7f010007,0x7f010008,0x7f010009,0x7f01000a,0x7f01000b,0x7f01000c,0x7f01000d,0x7f01000e }
			public static int[] RangeControl = new int[] {
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982};
			
			// aapt resource value: 6
			public static int RangeControl_alignment = 6;
			
			// aapt resource value: 3
			public static int RangeControl_center = 3;
			
			// aapt resource value: 9
			public static int RangeControl_centerItemDrawable = 9;
			
			// aapt resource value: 10
			public static int RangeControl_centerItemSelectedDrawable = 10;
			
			// aapt resource value: 5
			public static int RangeControl_interItemSpace = 5;
			
			// aapt resource value: 7
			public static int RangeControl_itemDrawable = 7;
			
			// aapt resource value: 4
			public static int RangeControl_itemHeight = 4;
			
			// aapt resource value: 8
			public static int RangeControl_itemSelectedDrawable = 8;
			
			// aapt resource value: 0
			public static int RangeControl_maximum = 0;
			
			// aapt resource value: 1
			public static int RangeControl_minimum = 1;
			
			// aapt resource value: 2
			public static int RangeControl_value = 2;
			
			// aapt resource value: { 0x7f01000f,0x7f010010,0x7f010011,0x7f010012 }
			public static int[] SegmentedRadioGroup = new int[] {
					2130771983,
					2130771984,
					2130771985,
					2130771986};
			
			// aapt resource value: 0
			public static int SegmentedRadioGroup_selectedBackgroundColor = 0;
			
			// aapt resource value: 2
			public static int SegmentedRadioGroup_selectedDisabledBackgroundColor = 2;
			
			// aapt resource value: 1
			public static int SegmentedRadioGroup_unselectedBackgroundColor = 1;
			
			// aapt resource value: 3
			public static int SegmentedRadioGroup_unselectedDisabledBackgroundColor = 3;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
