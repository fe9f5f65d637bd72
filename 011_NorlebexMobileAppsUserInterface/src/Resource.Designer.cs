#pragma warning disable 1591

namespace Norlebex.MobileApps.UserInterface {
	
	
	/// <summary>
	///  Contains references to all resources specific to the Android platform.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::Norlebex.MobileApps.Controls.Resource.Attribute.barColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.barColor;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.barColorDisabled = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.barColorDisabled;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.barValue = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.barValue;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.barWeight = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.barWeight;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.hideEdgeTicks = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.hideEdgeTicks;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.middleTickColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.middleTickColor;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.middleTickColorDisabled = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.middleTickColorDisabled;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.middleTickHeight = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.middleTickHeight;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.thumbColorDisabled = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.thumbColorDisabled;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.thumbColorNormal = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.thumbColorNormal;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.thumbColorPressed = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.thumbColorPressed;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.thumbImageDisabled = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.thumbImageDisabled;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.thumbImageNormal = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.thumbImageNormal;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.thumbImagePressed = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.thumbImagePressed;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.thumbRadius = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.thumbRadius;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.tickColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.tickColor;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.tickColorDisabled = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.tickColorDisabled;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.tickHeight = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.tickHeight;
			global::Norlebex.MobileApps.Controls.Resource.Attribute.tickWeight = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.tickWeight;
			global::Norlebex.MobileApps.Controls.Resource.Color.defaultBarColor = global::Norlebex.MobileApps.UserInterface.Resource.Color.defaultBarColor;
			global::Norlebex.MobileApps.Controls.Resource.Color.defaultBarColorDisabled = global::Norlebex.MobileApps.UserInterface.Resource.Color.defaultBarColorDisabled;
			global::Norlebex.MobileApps.Controls.Resource.String.ApplicationName = global::Norlebex.MobileApps.UserInterface.Resource.String.ApplicationName;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_barColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_barColor;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_barColorDisabled = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_barColorDisabled;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_barValue = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_barValue;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_barWeight = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_barWeight;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_hideEdgeTicks = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_hideEdgeTicks;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_middleTickColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_middleTickColor;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_middleTickColorDisabled = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_middleTickColorDisabled;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_middleTickHeight = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_middleTickHeight;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_thumbColorDisabled = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_thumbColorDisabled;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_thumbColorNormal = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_thumbColorNormal;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_thumbColorPressed = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_thumbColorPressed;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_thumbImageDisabled = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_thumbImageDisabled;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_thumbImageNormal = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_thumbImageNormal;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_thumbImagePressed = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_thumbImagePressed;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_thumbRadius = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_thumbRadius;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_tickColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_tickColor;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_tickColorDisabled = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_tickColorDisabled;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_tickHeight = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_tickHeight;
			global::Norlebex.MobileApps.Controls.Resource.Styleable.Slider_tickWeight = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.Slider_tickWeight;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.centered = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.centered;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.clipPadding = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.clipPadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.fadeDelay = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.fadeDelay;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.fadeLength = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.fadeLength;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.fades = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.fades;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.fillColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.fillColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.footerColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.footerColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.footerIndicatorHeight = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.footerIndicatorHeight;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.footerIndicatorStyle = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.footerIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.footerIndicatorUnderlinePadding = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.footerIndicatorUnderlinePadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.footerLineHeight = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.footerLineHeight;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.footerPadding = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.footerPadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.gapWidth = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.gapWidth;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.linePosition = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.linePosition;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.lineWidth = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.lineWidth;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.pageColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.pageColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.radius = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.radius;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.selectedBold = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.selectedBold;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.selectedColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.selectedColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.snap = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.snap;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.strokeColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.strokeColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.strokeWidth = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.strokeWidth;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.titlePadding = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.titlePadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.topPadding = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.topPadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.unselectedColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.unselectedColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.vpiCirclePageIndicatorStyle = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.vpiCirclePageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.vpiIconPageIndicatorStyle = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.vpiIconPageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.vpiLinePageIndicatorStyle = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.vpiLinePageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.vpiTabPageIndicatorStyle = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.vpiTabPageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.vpiTitlePageIndicatorStyle = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.vpiTitlePageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.vpiUnderlinePageIndicatorStyle = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.vpiUnderlinePageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Boolean.default_circle_indicator_centered = global::Norlebex.MobileApps.UserInterface.Resource.Boolean.default_circle_indicator_centered;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Boolean.default_circle_indicator_snap = global::Norlebex.MobileApps.UserInterface.Resource.Boolean.default_circle_indicator_snap;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Boolean.default_line_indicator_centered = global::Norlebex.MobileApps.UserInterface.Resource.Boolean.default_line_indicator_centered;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Boolean.default_title_indicator_selected_bold = global::Norlebex.MobileApps.UserInterface.Resource.Boolean.default_title_indicator_selected_bold;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Boolean.default_underline_indicator_fades = global::Norlebex.MobileApps.UserInterface.Resource.Boolean.default_underline_indicator_fades;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_circle_indicator_fill_color = global::Norlebex.MobileApps.UserInterface.Resource.Color.default_circle_indicator_fill_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_circle_indicator_page_color = global::Norlebex.MobileApps.UserInterface.Resource.Color.default_circle_indicator_page_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_circle_indicator_stroke_color = global::Norlebex.MobileApps.UserInterface.Resource.Color.default_circle_indicator_stroke_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_line_indicator_selected_color = global::Norlebex.MobileApps.UserInterface.Resource.Color.default_line_indicator_selected_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_line_indicator_unselected_color = global::Norlebex.MobileApps.UserInterface.Resource.Color.default_line_indicator_unselected_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_title_indicator_footer_color = global::Norlebex.MobileApps.UserInterface.Resource.Color.default_title_indicator_footer_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_title_indicator_selected_color = global::Norlebex.MobileApps.UserInterface.Resource.Color.default_title_indicator_selected_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_title_indicator_text_color = global::Norlebex.MobileApps.UserInterface.Resource.Color.default_title_indicator_text_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_underline_indicator_selected_color = global::Norlebex.MobileApps.UserInterface.Resource.Color.default_underline_indicator_selected_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__background_holo_dark = global::Norlebex.MobileApps.UserInterface.Resource.Color.vpi__background_holo_dark;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__background_holo_light = global::Norlebex.MobileApps.UserInterface.Resource.Color.vpi__background_holo_light;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__bright_foreground_disabled_holo_dark = global::Norlebex.MobileApps.UserInterface.Resource.Color.vpi__bright_foreground_disabled_holo_dark;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__bright_foreground_disabled_holo_light = global::Norlebex.MobileApps.UserInterface.Resource.Color.vpi__bright_foreground_disabled_holo_light;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__bright_foreground_holo_dark = global::Norlebex.MobileApps.UserInterface.Resource.Color.vpi__bright_foreground_holo_dark;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__bright_foreground_holo_light = global::Norlebex.MobileApps.UserInterface.Resource.Color.vpi__bright_foreground_holo_light;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__bright_foreground_inverse_holo_dark = global::Norlebex.MobileApps.UserInterface.Resource.Color.vpi__bright_foreground_inverse_holo_dark;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__bright_foreground_inverse_holo_light = global::Norlebex.MobileApps.UserInterface.Resource.Color.vpi__bright_foreground_inverse_holo_light;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__dark_theme = global::Norlebex.MobileApps.UserInterface.Resource.Color.vpi__dark_theme;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__light_theme = global::Norlebex.MobileApps.UserInterface.Resource.Color.vpi__light_theme;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_circle_indicator_radius = global::Norlebex.MobileApps.UserInterface.Resource.Dimension.default_circle_indicator_radius;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_circle_indicator_stroke_width = global::Norlebex.MobileApps.UserInterface.Resource.Dimension.default_circle_indicator_stroke_width;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_line_indicator_gap_width = global::Norlebex.MobileApps.UserInterface.Resource.Dimension.default_line_indicator_gap_width;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_line_indicator_line_width = global::Norlebex.MobileApps.UserInterface.Resource.Dimension.default_line_indicator_line_width;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_line_indicator_stroke_width = global::Norlebex.MobileApps.UserInterface.Resource.Dimension.default_line_indicator_stroke_width;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_clip_padding = global::Norlebex.MobileApps.UserInterface.Resource.Dimension.default_title_indicator_clip_padding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_footer_indicator_height = global::Norlebex.MobileApps.UserInterface.Resource.Dimension.default_title_indicator_footer_indicator_height;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_footer_indicator_underline_padding = global::Norlebex.MobileApps.UserInterface.Resource.Dimension.default_title_indicator_footer_indicator_underline_padding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_footer_line_height = global::Norlebex.MobileApps.UserInterface.Resource.Dimension.default_title_indicator_footer_line_height;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_footer_padding = global::Norlebex.MobileApps.UserInterface.Resource.Dimension.default_title_indicator_footer_padding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_text_size = global::Norlebex.MobileApps.UserInterface.Resource.Dimension.default_title_indicator_text_size;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_title_padding = global::Norlebex.MobileApps.UserInterface.Resource.Dimension.default_title_indicator_title_padding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_top_padding = global::Norlebex.MobileApps.UserInterface.Resource.Dimension.default_title_indicator_top_padding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Drawable.vpi__tab_indicator = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.vpi__tab_indicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Drawable.vpi__tab_selected_focused_holo = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.vpi__tab_selected_focused_holo;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Drawable.vpi__tab_selected_holo = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.vpi__tab_selected_holo;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Drawable.vpi__tab_selected_pressed_holo = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.vpi__tab_selected_pressed_holo;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Drawable.vpi__tab_unselected_focused_holo = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.vpi__tab_unselected_focused_holo;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Drawable.vpi__tab_unselected_holo = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.vpi__tab_unselected_holo;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Drawable.vpi__tab_unselected_pressed_holo = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.vpi__tab_unselected_pressed_holo;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Id.bottom = global::Norlebex.MobileApps.UserInterface.Resource.Id.bottom;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Id.none = global::Norlebex.MobileApps.UserInterface.Resource.Id.none;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Id.top = global::Norlebex.MobileApps.UserInterface.Resource.Id.top;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Id.triangle = global::Norlebex.MobileApps.UserInterface.Resource.Id.triangle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Id.underline = global::Norlebex.MobileApps.UserInterface.Resource.Id.underline;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Integer.default_circle_indicator_orientation = global::Norlebex.MobileApps.UserInterface.Resource.Integer.default_circle_indicator_orientation;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Integer.default_title_indicator_footer_indicator_style = global::Norlebex.MobileApps.UserInterface.Resource.Integer.default_title_indicator_footer_indicator_style;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Integer.default_title_indicator_line_position = global::Norlebex.MobileApps.UserInterface.Resource.Integer.default_title_indicator_line_position;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Integer.default_underline_indicator_fade_delay = global::Norlebex.MobileApps.UserInterface.Resource.Integer.default_underline_indicator_fade_delay;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Integer.default_underline_indicator_fade_length = global::Norlebex.MobileApps.UserInterface.Resource.Integer.default_underline_indicator_fade_length;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Style.TextAppearance_TabPageIndicator = global::Norlebex.MobileApps.UserInterface.Resource.Style.TextAppearance_TabPageIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Style.Theme_PageIndicatorDefaults = global::Norlebex.MobileApps.UserInterface.Resource.Style.Theme_PageIndicatorDefaults;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Style.Widget = global::Norlebex.MobileApps.UserInterface.Resource.Style.Widget;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Style.Widget_IconPageIndicator = global::Norlebex.MobileApps.UserInterface.Resource.Style.Widget_IconPageIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Style.Widget_TabPageIndicator = global::Norlebex.MobileApps.UserInterface.Resource.Style.Widget_TabPageIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.CirclePageIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_android_background = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.CirclePageIndicator_android_background;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_android_orientation = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.CirclePageIndicator_android_orientation;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_centered = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.CirclePageIndicator_centered;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_fillColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.CirclePageIndicator_fillColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_pageColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.CirclePageIndicator_pageColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_radius = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.CirclePageIndicator_radius;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_snap = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.CirclePageIndicator_snap;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_strokeColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.CirclePageIndicator_strokeColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_strokeWidth = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.CirclePageIndicator_strokeWidth;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.LinePageIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator_android_background = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.LinePageIndicator_android_background;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator_centered = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.LinePageIndicator_centered;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator_gapWidth = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.LinePageIndicator_gapWidth;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator_lineWidth = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.LinePageIndicator_lineWidth;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator_selectedColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.LinePageIndicator_selectedColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator_strokeWidth = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.LinePageIndicator_strokeWidth;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator_unselectedColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.LinePageIndicator_unselectedColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_android_background = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_android_background;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_android_textColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_android_textColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_android_textSize = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_android_textSize;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_clipPadding = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_clipPadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_footerColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_footerColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_footerIndicatorHeight = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_footerIndicatorHeight;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_footerIndicatorStyle = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_footerIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_footerIndicatorUnderlinePadding = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_footerIndicatorUnderlinePadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_footerLineHeight = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_footerLineHeight;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_footerPadding = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_footerPadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_linePosition = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_linePosition;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_selectedBold = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_selectedBold;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_selectedColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_selectedColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_titlePadding = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_titlePadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_topPadding = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.TitlePageIndicator_topPadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.UnderlinePageIndicator = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.UnderlinePageIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.UnderlinePageIndicator_android_background = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.UnderlinePageIndicator_android_background;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.UnderlinePageIndicator_fadeDelay = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.UnderlinePageIndicator_fadeDelay;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.UnderlinePageIndicator_fadeLength = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.UnderlinePageIndicator_fadeLength;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.UnderlinePageIndicator_fades = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.UnderlinePageIndicator_fades;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.UnderlinePageIndicator_selectedColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.UnderlinePageIndicator_selectedColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.ViewPagerIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiCirclePageIndicatorStyle = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.ViewPagerIndicator_vpiCirclePageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiIconPageIndicatorStyle = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.ViewPagerIndicator_vpiIconPageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiLinePageIndicatorStyle = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.ViewPagerIndicator_vpiLinePageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiTabPageIndicatorStyle = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.ViewPagerIndicator_vpiTabPageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiTitlePageIndicatorStyle = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.ViewPagerIndicator_vpiTitlePageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiUnderlinePageIndicatorStyle = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.ViewPagerIndicator_vpiUnderlinePageIndicatorStyle;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.alignment = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.alignment;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.buttonBackground = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.buttonBackground;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.buttonTextColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.buttonTextColor;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.center = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.center;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.centerItemDrawable = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.centerItemDrawable;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.centerItemSelectedDrawable = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.centerItemSelectedDrawable;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.dividerColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.dividerColor;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.fontPath = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.fontPath;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.interItemSpace = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.interItemSpace;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.itemDrawable = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.itemDrawable;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.itemHeight = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.itemHeight;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.itemSelectedDrawable = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.itemSelectedDrawable;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.maximum = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.maximum;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.minimum = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.minimum;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.selectedBackgroundColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.selectedBackgroundColor;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.selectedDisabledBackgroundColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.selectedDisabledBackgroundColor;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.unselectedBackgroundColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.unselectedBackgroundColor;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.unselectedDisabledBackgroundColor = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.unselectedDisabledBackgroundColor;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Attribute.value = global::Norlebex.MobileApps.UserInterface.Resource.Attribute.value;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Color.control_disabled = global::Norlebex.MobileApps.UserInterface.Resource.Color.control_disabled;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Color.default_background = global::Norlebex.MobileApps.UserInterface.Resource.Color.default_background;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Color.pressed_background = global::Norlebex.MobileApps.UserInterface.Resource.Color.pressed_background;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Color.text_disabled = global::Norlebex.MobileApps.UserInterface.Resource.Color.text_disabled;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Color.text_green = global::Norlebex.MobileApps.UserInterface.Resource.Color.text_green;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Color.text_red = global::Norlebex.MobileApps.UserInterface.Resource.Color.text_red;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Color.transparent = global::Norlebex.MobileApps.UserInterface.Resource.Color.transparent;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Dimension.segmentedradio_button_conner_radius = global::Norlebex.MobileApps.UserInterface.Resource.Dimension.segmentedradio_button_conner_radius;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Drawable.check_disabled = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.check_disabled;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Drawable.check_enabled = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.check_enabled;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Drawable.checkmark = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.checkmark;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Drawable.SegmentedRadio_checked_default = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.SegmentedRadio_checked_default;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Drawable.SegmentedRadio_checked_left = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.SegmentedRadio_checked_left;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Drawable.SegmentedRadio_checked_middle = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.SegmentedRadio_checked_middle;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Drawable.SegmentedRadio_checked_right = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.SegmentedRadio_checked_right;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Drawable.SegmentedRadio_unchecked_default = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.SegmentedRadio_unchecked_default;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Drawable.SegmentedRadio_unchecked_left = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.SegmentedRadio_unchecked_left;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Drawable.SegmentedRadio_unchecked_middle = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.SegmentedRadio_unchecked_middle;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Drawable.SegmentedRadio_unchecked_right = global::Norlebex.MobileApps.UserInterface.Resource.Drawable.SegmentedRadio_unchecked_right;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Id.MessageBanner_IconImageView = global::Norlebex.MobileApps.UserInterface.Resource.Id.MessageBanner_IconImageView;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Id.MessageBanner_MainLayout = global::Norlebex.MobileApps.UserInterface.Resource.Id.MessageBanner_MainLayout;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Id.MessageBanner_MessageTextView = global::Norlebex.MobileApps.UserInterface.Resource.Id.MessageBanner_MessageTextView;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Id.SingleFragmentActivity_FragmentContainer = global::Norlebex.MobileApps.UserInterface.Resource.Id.SingleFragmentActivity_FragmentContainer;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Id.left = global::Norlebex.MobileApps.UserInterface.Resource.Id.left;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Id.right = global::Norlebex.MobileApps.UserInterface.Resource.Id.right;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Layout.EnumRadioButton = global::Norlebex.MobileApps.UserInterface.Resource.Layout.EnumRadioButton;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Layout.EnumRadioButtonDivider = global::Norlebex.MobileApps.UserInterface.Resource.Layout.EnumRadioButtonDivider;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Layout.MessageBanner = global::Norlebex.MobileApps.UserInterface.Resource.Layout.MessageBanner;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Layout.SingleFragmentActivity = global::Norlebex.MobileApps.UserInterface.Resource.Layout.SingleFragmentActivity;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.String.Hello = global::Norlebex.MobileApps.UserInterface.Resource.String.Hello;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Style.EnumRadioButtonDividerStyle = global::Norlebex.MobileApps.UserInterface.Resource.Style.EnumRadioButtonDividerStyle;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Style.EnumRadioButtonStyle = global::Norlebex.MobileApps.UserInterface.Resource.Style.EnumRadioButtonStyle;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Style.ModalDialogStyle = global::Norlebex.MobileApps.UserInterface.Resource.Style.ModalDialogStyle;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.EnumRadioGroup = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.EnumRadioGroup;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.EnumRadioGroup_buttonBackground = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.EnumRadioGroup_buttonBackground;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.EnumRadioGroup_buttonTextColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.EnumRadioGroup_buttonTextColor;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.EnumRadioGroup_dividerColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.EnumRadioGroup_dividerColor;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.RangeControl = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.RangeControl;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.RangeControl_alignment = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.RangeControl_alignment;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.RangeControl_center = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.RangeControl_center;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.RangeControl_centerItemDrawable = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.RangeControl_centerItemDrawable;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.RangeControl_centerItemSelectedDrawable = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.RangeControl_centerItemSelectedDrawable;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.RangeControl_interItemSpace = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.RangeControl_interItemSpace;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.RangeControl_itemDrawable = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.RangeControl_itemDrawable;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.RangeControl_itemHeight = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.RangeControl_itemHeight;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.RangeControl_itemSelectedDrawable = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.RangeControl_itemSelectedDrawable;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.RangeControl_maximum = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.RangeControl_maximum;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.RangeControl_minimum = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.RangeControl_minimum;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.RangeControl_value = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.RangeControl_value;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.SegmentedRadioGroup = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.SegmentedRadioGroup;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.SegmentedRadioGroup_selectedBackgroundColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.SegmentedRadioGroup_selectedBackgroundColor;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.SegmentedRadioGroup_selectedDisabledBackgroundColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.SegmentedRadioGroup_selectedDisabledBackgroundColor;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.SegmentedRadioGroup_unselectedBackgroundColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.SegmentedRadioGroup_unselectedBackgroundColor;
			global::Norlebex.MobileApps.UserInterface.Library.Resource.Styleable.SegmentedRadioGroup_unselectedDisabledBackgroundColor = global::Norlebex.MobileApps.UserInterface.Resource.Styleable.SegmentedRadioGroup_unselectedDisabledBackgroundColor;
		}
		
		/// <summary>
		///  This resource used to define attribute IDs specific to the Android platform.
		/// </summary>
		public partial class Attribute {
			
			// aapt resource value: 2130771968
			public const int adSize = 2130771968;
			
			// aapt resource value: 2130771969
			public const int adSizes = 2130771969;
			
			// aapt resource value: 2130771970
			public const int adUnitId = 2130771970;
			
			// aapt resource value: 2130772015
			public const int alignment = 2130772015;
			
			// aapt resource value: 2130771990
			public const int appTheme = 2130771990;
			
			// aapt resource value: 2130772060
			public const int barColor = 2130772060;
			
			// aapt resource value: 2130772063
			public const int barColorDisabled = 2130772063;
			
			// aapt resource value: 2130772066
			public const int barValue = 2130772066;
			
			// aapt resource value: 2130772059
			public const int barWeight = 2130772059;
			
			// aapt resource value: 2130772006
			public const int buttonBackground = 2130772006;
			
			// aapt resource value: 2130772007
			public const int buttonTextColor = 2130772007;
			
			// aapt resource value: 2130771997
			public const int buyButtonAppearance = 2130771997;
			
			// aapt resource value: 2130771994
			public const int buyButtonHeight = 2130771994;
			
			// aapt resource value: 2130771996
			public const int buyButtonText = 2130771996;
			
			// aapt resource value: 2130771995
			public const int buyButtonWidth = 2130771995;
			
			// aapt resource value: 2130771975
			public const int cameraBearing = 2130771975;
			
			// aapt resource value: 2130771976
			public const int cameraTargetLat = 2130771976;
			
			// aapt resource value: 2130771977
			public const int cameraTargetLng = 2130771977;
			
			// aapt resource value: 2130771978
			public const int cameraTilt = 2130771978;
			
			// aapt resource value: 2130771979
			public const int cameraZoom = 2130771979;
			
			// aapt resource value: 2130772012
			public const int center = 2130772012;
			
			// aapt resource value: 2130772018
			public const int centerItemDrawable = 2130772018;
			
			// aapt resource value: 2130772019
			public const int centerItemSelectedDrawable = 2130772019;
			
			// aapt resource value: 2130772030
			public const int centered = 2130772030;
			
			// aapt resource value: 2130771973
			public const int circleCrop = 2130771973;
			
			// aapt resource value: 2130772041
			public const int clipPadding = 2130772041;
			
			// aapt resource value: 2130772008
			public const int dividerColor = 2130772008;
			
			// aapt resource value: 2130771991
			public const int environment = 2130771991;
			
			// aapt resource value: 2130772053
			public const int fadeDelay = 2130772053;
			
			// aapt resource value: 2130772054
			public const int fadeLength = 2130772054;
			
			// aapt resource value: 2130772052
			public const int fades = 2130772052;
			
			// aapt resource value: 2130772034
			public const int fillColor = 2130772034;
			
			// aapt resource value: 2130772005
			public const int fontPath = 2130772005;
			
			// aapt resource value: 2130772042
			public const int footerColor = 2130772042;
			
			// aapt resource value: 2130772045
			public const int footerIndicatorHeight = 2130772045;
			
			// aapt resource value: 2130772044
			public const int footerIndicatorStyle = 2130772044;
			
			// aapt resource value: 2130772046
			public const int footerIndicatorUnderlinePadding = 2130772046;
			
			// aapt resource value: 2130772043
			public const int footerLineHeight = 2130772043;
			
			// aapt resource value: 2130772047
			public const int footerPadding = 2130772047;
			
			// aapt resource value: 2130771993
			public const int fragmentMode = 2130771993;
			
			// aapt resource value: 2130771992
			public const int fragmentStyle = 2130771992;
			
			// aapt resource value: 2130772040
			public const int gapWidth = 2130772040;
			
			// aapt resource value: 2130772055
			public const int hideEdgeTicks = 2130772055;
			
			// aapt resource value: 2130771972
			public const int imageAspectRatio = 2130771972;
			
			// aapt resource value: 2130771971
			public const int imageAspectRatioAdjust = 2130771971;
			
			// aapt resource value: 2130772014
			public const int interItemSpace = 2130772014;
			
			// aapt resource value: 2130772016
			public const int itemDrawable = 2130772016;
			
			// aapt resource value: 2130772013
			public const int itemHeight = 2130772013;
			
			// aapt resource value: 2130772017
			public const int itemSelectedDrawable = 2130772017;
			
			// aapt resource value: 2130772048
			public const int linePosition = 2130772048;
			
			// aapt resource value: 2130772039
			public const int lineWidth = 2130772039;
			
			// aapt resource value: 2130771980
			public const int liteMode = 2130771980;
			
			// aapt resource value: 2130771974
			public const int mapType = 2130771974;
			
			// aapt resource value: 2130772000
			public const int maskedWalletDetailsBackground = 2130772000;
			
			// aapt resource value: 2130772002
			public const int maskedWalletDetailsButtonBackground = 2130772002;
			
			// aapt resource value: 2130772001
			public const int maskedWalletDetailsButtonTextAppearance = 2130772001;
			
			// aapt resource value: 2130771999
			public const int maskedWalletDetailsHeaderTextAppearance = 2130771999;
			
			// aapt resource value: 2130772004
			public const int maskedWalletDetailsLogoImageType = 2130772004;
			
			// aapt resource value: 2130772003
			public const int maskedWalletDetailsLogoTextColor = 2130772003;
			
			// aapt resource value: 2130771998
			public const int maskedWalletDetailsTextAppearance = 2130771998;
			
			// aapt resource value: 2130772009
			public const int maximum = 2130772009;
			
			// aapt resource value: 2130772062
			public const int middleTickColor = 2130772062;
			
			// aapt resource value: 2130772065
			public const int middleTickColorDisabled = 2130772065;
			
			// aapt resource value: 2130772058
			public const int middleTickHeight = 2130772058;
			
			// aapt resource value: 2130772010
			public const int minimum = 2130772010;
			
			// aapt resource value: 2130772035
			public const int pageColor = 2130772035;
			
			// aapt resource value: 2130772036
			public const int radius = 2130772036;
			
			// aapt resource value: 2130772074
			public const int remoteControlAdvancedMode = 2130772074;
			
			// aapt resource value: 2130772020
			public const int selectedBackgroundColor = 2130772020;
			
			// aapt resource value: 2130772049
			public const int selectedBold = 2130772049;
			
			// aapt resource value: 2130772031
			public const int selectedColor = 2130772031;
			
			// aapt resource value: 2130772022
			public const int selectedDisabledBackgroundColor = 2130772022;
			
			// aapt resource value: 2130772075
			public const int side = 2130772075;
			
			// aapt resource value: 2130772037
			public const int snap = 2130772037;
			
			// aapt resource value: 2130772038
			public const int strokeColor = 2130772038;
			
			// aapt resource value: 2130772032
			public const int strokeWidth = 2130772032;
			
			// aapt resource value: 2130772073
			public const int thumbColorDisabled = 2130772073;
			
			// aapt resource value: 2130772071
			public const int thumbColorNormal = 2130772071;
			
			// aapt resource value: 2130772072
			public const int thumbColorPressed = 2130772072;
			
			// aapt resource value: 2130772070
			public const int thumbImageDisabled = 2130772070;
			
			// aapt resource value: 2130772068
			public const int thumbImageNormal = 2130772068;
			
			// aapt resource value: 2130772069
			public const int thumbImagePressed = 2130772069;
			
			// aapt resource value: 2130772067
			public const int thumbRadius = 2130772067;
			
			// aapt resource value: 2130772061
			public const int tickColor = 2130772061;
			
			// aapt resource value: 2130772064
			public const int tickColorDisabled = 2130772064;
			
			// aapt resource value: 2130772056
			public const int tickHeight = 2130772056;
			
			// aapt resource value: 2130772057
			public const int tickWeight = 2130772057;
			
			// aapt resource value: 2130772050
			public const int titlePadding = 2130772050;
			
			// aapt resource value: 2130772051
			public const int topPadding = 2130772051;
			
			// aapt resource value: 2130771981
			public const int uiCompass = 2130771981;
			
			// aapt resource value: 2130771989
			public const int uiMapToolbar = 2130771989;
			
			// aapt resource value: 2130771982
			public const int uiRotateGestures = 2130771982;
			
			// aapt resource value: 2130771983
			public const int uiScrollGestures = 2130771983;
			
			// aapt resource value: 2130771984
			public const int uiTiltGestures = 2130771984;
			
			// aapt resource value: 2130771985
			public const int uiZoomControls = 2130771985;
			
			// aapt resource value: 2130771986
			public const int uiZoomGestures = 2130771986;
			
			// aapt resource value: 2130772021
			public const int unselectedBackgroundColor = 2130772021;
			
			// aapt resource value: 2130772033
			public const int unselectedColor = 2130772033;
			
			// aapt resource value: 2130772023
			public const int unselectedDisabledBackgroundColor = 2130772023;
			
			// aapt resource value: 2130771987
			public const int useViewLifecycle = 2130771987;
			
			// aapt resource value: 2130772011
			public const int value = 2130772011;
			
			// aapt resource value: 2130772024
			public const int vpiCirclePageIndicatorStyle = 2130772024;
			
			// aapt resource value: 2130772025
			public const int vpiIconPageIndicatorStyle = 2130772025;
			
			// aapt resource value: 2130772026
			public const int vpiLinePageIndicatorStyle = 2130772026;
			
			// aapt resource value: 2130772028
			public const int vpiTabPageIndicatorStyle = 2130772028;
			
			// aapt resource value: 2130772027
			public const int vpiTitlePageIndicatorStyle = 2130772027;
			
			// aapt resource value: 2130772029
			public const int vpiUnderlinePageIndicatorStyle = 2130772029;
			
			// aapt resource value: 2130771988
			public const int zOrderOnTop = 2130771988;
			
			// aapt resource value: 2130772076
			public const int zoomPosition = 2130772076;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		/// <summary>
		///  This resource used to define the bool XML type.
		/// </summary>
		public partial class Boolean {
			
			// aapt resource value: 2131361792
			public const int default_circle_indicator_centered = 2131361792;
			
			// aapt resource value: 2131361793
			public const int default_circle_indicator_snap = 2131361793;
			
			// aapt resource value: 2131361794
			public const int default_line_indicator_centered = 2131361794;
			
			// aapt resource value: 2131361795
			public const int default_title_indicator_selected_bold = 2131361795;
			
			// aapt resource value: 2131361796
			public const int default_underline_indicator_fades = 2131361796;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		/// <summary>
		///  This resource used to define the color XML type.
		/// </summary>
		public partial class Color {
			
			// aapt resource value: 2131165193
			public const int common_action_bar_splitter = 2131165193;
			
			// aapt resource value: 2131165184
			public const int common_signin_btn_dark_text_default = 2131165184;
			
			// aapt resource value: 2131165186
			public const int common_signin_btn_dark_text_disabled = 2131165186;
			
			// aapt resource value: 2131165187
			public const int common_signin_btn_dark_text_focused = 2131165187;
			
			// aapt resource value: 2131165185
			public const int common_signin_btn_dark_text_pressed = 2131165185;
			
			// aapt resource value: 2131165192
			public const int common_signin_btn_default_background = 2131165192;
			
			// aapt resource value: 2131165188
			public const int common_signin_btn_light_text_default = 2131165188;
			
			// aapt resource value: 2131165190
			public const int common_signin_btn_light_text_disabled = 2131165190;
			
			// aapt resource value: 2131165191
			public const int common_signin_btn_light_text_focused = 2131165191;
			
			// aapt resource value: 2131165189
			public const int common_signin_btn_light_text_pressed = 2131165189;
			
			// aapt resource value: 2131165287
			public const int common_signin_btn_text_dark = 2131165287;
			
			// aapt resource value: 2131165288
			public const int common_signin_btn_text_light = 2131165288;
			
			// aapt resource value: 2131165212
			public const int control_disabled = 2131165212;
			
			// aapt resource value: 2131165277
			public const int crosBalanceButton_disabled_text = 2131165277;
			
			// aapt resource value: 2131165275
			public const int crosBalanceButton_pressed_text = 2131165275;
			
			// aapt resource value: 2131165274
			public const int crosBalanceButton_selected_text = 2131165274;
			
			// aapt resource value: 2131165276
			public const int crosBalanceButton_unselected_text = 2131165276;
			
			// aapt resource value: 2131165280
			public const int crosBalanceSlider_barColor = 2131165280;
			
			// aapt resource value: 2131165283
			public const int crosBalanceSlider_disabledBarColor = 2131165283;
			
			// aapt resource value: 2131165284
			public const int crosBalanceSlider_disabledMiddleTickColor = 2131165284;
			
			// aapt resource value: 2131165285
			public const int crosBalanceSlider_disabledTickColor = 2131165285;
			
			// aapt resource value: 2131165282
			public const int crosBalanceSlider_middleTickColor = 2131165282;
			
			// aapt resource value: 2131165281
			public const int crosBalanceSlider_tickColor = 2131165281;
			
			// aapt resource value: 2131165289
			public const int crosbalancebutton_text = 2131165289;
			
			// aapt resource value: 2131165231
			public const int defaultBarColor = 2131165231;
			
			// aapt resource value: 2131165232
			public const int defaultBarColorDisabled = 2131165232;
			
			// aapt resource value: 2131165207
			public const int default_background = 2131165207;
			
			// aapt resource value: 2131165222
			public const int default_circle_indicator_fill_color = 2131165222;
			
			// aapt resource value: 2131165223
			public const int default_circle_indicator_page_color = 2131165223;
			
			// aapt resource value: 2131165224
			public const int default_circle_indicator_stroke_color = 2131165224;
			
			// aapt resource value: 2131165225
			public const int default_line_indicator_selected_color = 2131165225;
			
			// aapt resource value: 2131165226
			public const int default_line_indicator_unselected_color = 2131165226;
			
			// aapt resource value: 2131165227
			public const int default_title_indicator_footer_color = 2131165227;
			
			// aapt resource value: 2131165228
			public const int default_title_indicator_selected_color = 2131165228;
			
			// aapt resource value: 2131165229
			public const int default_title_indicator_text_color = 2131165229;
			
			// aapt resource value: 2131165230
			public const int default_underline_indicator_selected_color = 2131165230;
			
			// aapt resource value: 2131165262
			public const int demobar_background = 2131165262;
			
			// aapt resource value: 2131165263
			public const int demobar_foreground = 2131165263;
			
			// aapt resource value: 2131165255
			public const int divider_color = 2131165255;
			
			// aapt resource value: 2131165290
			public const int gradientbutton_text = 2131165290;
			
			// aapt resource value: 2131165251
			public const int info_color_background = 2131165251;
			
			// aapt resource value: 2131165252
			public const int info_text_color = 2131165252;
			
			// aapt resource value: 2131165248
			public const int introduction_background = 2131165248;
			
			// aapt resource value: 2131165250
			public const int introduction_image_background = 2131165250;
			
			// aapt resource value: 2131165249
			public const int introduction_text_color = 2131165249;
			
			// aapt resource value: 2131165260
			public const int messagebanner_background = 2131165260;
			
			// aapt resource value: 2131165261
			public const int messagebanner_foreground = 2131165261;
			
			// aapt resource value: 2131165247
			public const int pager_active = 2131165247;
			
			// aapt resource value: 2131165246
			public const int pager_inactive = 2131165246;
			
			// aapt resource value: 2131165236
			public const int pairing_actionbar_foreground = 2131165236;
			
			// aapt resource value: 2131165233
			public const int pairing_background = 2131165233;
			
			// aapt resource value: 2131165235
			public const int pairing_foreground = 2131165235;
			
			// aapt resource value: 2131165234
			public const int pairing_light_background = 2131165234;
			
			// aapt resource value: 2131165208
			public const int pressed_background = 2131165208;
			
			// aapt resource value: 2131165240
			public const int remotecontrol_actionbar_background = 2131165240;
			
			// aapt resource value: 2131165242
			public const int remotecontrol_actionbar_menu_foreground = 2131165242;
			
			// aapt resource value: 2131165241
			public const int remotecontrol_actionbar_title_foreground = 2131165241;
			
			// aapt resource value: 2131165237
			public const int remotecontrol_background = 2131165237;
			
			// aapt resource value: 2131165239
			public const int remotecontrol_volume_disabled = 2131165239;
			
			// aapt resource value: 2131165238
			public const int remotecontrol_volume_enabled = 2131165238;
			
			// aapt resource value: 2131165243
			public const int settings_background = 2131165243;
			
			// aapt resource value: 2131165244
			public const int settings_light_background = 2131165244;
			
			// aapt resource value: 2131165245
			public const int settings_text_light_foreground = 2131165245;
			
			// aapt resource value: 2131165269
			public const int sideSelectionButton_pressed_text = 2131165269;
			
			// aapt resource value: 2131165266
			public const int sideSelectionButton_selectedDisabled_background = 2131165266;
			
			// aapt resource value: 2131165264
			public const int sideSelectionButton_selected_background = 2131165264;
			
			// aapt resource value: 2131165268
			public const int sideSelectionButton_selected_text = 2131165268;
			
			// aapt resource value: 2131165267
			public const int sideSelectionButton_unselectedDisabled_background = 2131165267;
			
			// aapt resource value: 2131165265
			public const int sideSelectionButton_unselected_background = 2131165265;
			
			// aapt resource value: 2131165270
			public const int sideSelectionButton_unselected_text = 2131165270;
			
			// aapt resource value: 2131165291
			public const int sideselection_text = 2131165291;
			
			// aapt resource value: 2131165258
			public const int streamingbar_background = 2131165258;
			
			// aapt resource value: 2131165259
			public const int streamingbar_text_foreground = 2131165259;
			
			// aapt resource value: 2131165254
			public const int table_footer_foreground = 2131165254;
			
			// aapt resource value: 2131165253
			public const int table_header_foreground = 2131165253;
			
			// aapt resource value: 2131165292
			public const int text_default = 2131165292;
			
			// aapt resource value: 2131165256
			public const int text_default_disabled = 2131165256;
			
			// aapt resource value: 2131165257
			public const int text_default_enabled = 2131165257;
			
			// aapt resource value: 2131165211
			public const int text_disabled = 2131165211;
			
			// aapt resource value: 2131165209
			public const int text_green = 2131165209;
			
			// aapt resource value: 2131165210
			public const int text_red = 2131165210;
			
			// aapt resource value: 2131165213
			public const int transparent = 2131165213;
			
			// aapt resource value: 2131165279
			public const int userConsentText_background = 2131165279;
			
			// aapt resource value: 2131165278
			public const int userConsentView_background = 2131165278;
			
			// aapt resource value: 2131165286
			public const int userconsent_background = 2131165286;
			
			// aapt resource value: 2131165214
			public const int vpi__background_holo_dark = 2131165214;
			
			// aapt resource value: 2131165215
			public const int vpi__background_holo_light = 2131165215;
			
			// aapt resource value: 2131165218
			public const int vpi__bright_foreground_disabled_holo_dark = 2131165218;
			
			// aapt resource value: 2131165219
			public const int vpi__bright_foreground_disabled_holo_light = 2131165219;
			
			// aapt resource value: 2131165216
			public const int vpi__bright_foreground_holo_dark = 2131165216;
			
			// aapt resource value: 2131165217
			public const int vpi__bright_foreground_holo_light = 2131165217;
			
			// aapt resource value: 2131165220
			public const int vpi__bright_foreground_inverse_holo_dark = 2131165220;
			
			// aapt resource value: 2131165221
			public const int vpi__bright_foreground_inverse_holo_light = 2131165221;
			
			// aapt resource value: 2131165293
			public const int vpi__dark_theme = 2131165293;
			
			// aapt resource value: 2131165294
			public const int vpi__light_theme = 2131165294;
			
			// aapt resource value: 2131165199
			public const int wallet_bright_foreground_disabled_holo_light = 2131165199;
			
			// aapt resource value: 2131165194
			public const int wallet_bright_foreground_holo_dark = 2131165194;
			
			// aapt resource value: 2131165200
			public const int wallet_bright_foreground_holo_light = 2131165200;
			
			// aapt resource value: 2131165196
			public const int wallet_dim_foreground_disabled_holo_dark = 2131165196;
			
			// aapt resource value: 2131165195
			public const int wallet_dim_foreground_holo_dark = 2131165195;
			
			// aapt resource value: 2131165198
			public const int wallet_dim_foreground_inverse_disabled_holo_dark = 2131165198;
			
			// aapt resource value: 2131165197
			public const int wallet_dim_foreground_inverse_holo_dark = 2131165197;
			
			// aapt resource value: 2131165204
			public const int wallet_highlighted_text_holo_dark = 2131165204;
			
			// aapt resource value: 2131165203
			public const int wallet_highlighted_text_holo_light = 2131165203;
			
			// aapt resource value: 2131165202
			public const int wallet_hint_foreground_holo_dark = 2131165202;
			
			// aapt resource value: 2131165201
			public const int wallet_hint_foreground_holo_light = 2131165201;
			
			// aapt resource value: 2131165205
			public const int wallet_holo_blue_light = 2131165205;
			
			// aapt resource value: 2131165206
			public const int wallet_link_text_light = 2131165206;
			
			// aapt resource value: 2131165295
			public const int wallet_primary_text_holo_light = 2131165295;
			
			// aapt resource value: 2131165296
			public const int wallet_secondary_text_holo_dark = 2131165296;
			
			// aapt resource value: 2131165271
			public const int zoomPositionDialog_background = 2131165271;
			
			// aapt resource value: 2131165273
			public const int zoomPositionDialog_button_foreground = 2131165273;
			
			// aapt resource value: 2131165272
			public const int zoomPositionDialog_circle_background = 2131165272;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		/// <summary>
		///  This resource used to define the dimension XML type.
		/// </summary>
		public partial class Dimension {
			
			// aapt resource value: 2131296272
			public const int banner_height = 2131296272;
			
			// aapt resource value: 2131296257
			public const int default_circle_indicator_radius = 2131296257;
			
			// aapt resource value: 2131296258
			public const int default_circle_indicator_stroke_width = 2131296258;
			
			// aapt resource value: 2131296260
			public const int default_line_indicator_gap_width = 2131296260;
			
			// aapt resource value: 2131296259
			public const int default_line_indicator_line_width = 2131296259;
			
			// aapt resource value: 2131296261
			public const int default_line_indicator_stroke_width = 2131296261;
			
			// aapt resource value: 2131296262
			public const int default_title_indicator_clip_padding = 2131296262;
			
			// aapt resource value: 2131296264
			public const int default_title_indicator_footer_indicator_height = 2131296264;
			
			// aapt resource value: 2131296265
			public const int default_title_indicator_footer_indicator_underline_padding = 2131296265;
			
			// aapt resource value: 2131296263
			public const int default_title_indicator_footer_line_height = 2131296263;
			
			// aapt resource value: 2131296266
			public const int default_title_indicator_footer_padding = 2131296266;
			
			// aapt resource value: 2131296267
			public const int default_title_indicator_text_size = 2131296267;
			
			// aapt resource value: 2131296268
			public const int default_title_indicator_title_padding = 2131296268;
			
			// aapt resource value: 2131296269
			public const int default_title_indicator_top_padding = 2131296269;
			
			// aapt resource value: 2131296276
			public const int remotecontrol_bottombuttons_margin_bottom = 2131296276;
			
			// aapt resource value: 2131296275
			public const int remotecontrol_bottombuttons_margin_top = 2131296275;
			
			// aapt resource value: 2131296274
			public const int remotecontrol_bottombuttons_padding = 2131296274;
			
			// aapt resource value: 2131296273
			public const int remotecontrol_volumebuttons_margin_between = 2131296273;
			
			// aapt resource value: 2131296256
			public const int segmentedradio_button_conner_radius = 2131296256;
			
			// aapt resource value: 2131296271
			public const int vc_range_inter_item_height = 2131296271;
			
			// aapt resource value: 2131296270
			public const int vc_range_item_height = 2131296270;
			
			// aapt resource value: 2131296278
			public const int zoomposition_buttons_margin_bottom = 2131296278;
			
			// aapt resource value: 2131296279
			public const int zoomposition_buttons_margin_left = 2131296279;
			
			// aapt resource value: 2131296280
			public const int zoomposition_buttons_margin_right = 2131296280;
			
			// aapt resource value: 2131296277
			public const int zoomposition_buttons_margin_top = 2131296277;
			
			// aapt resource value: 2131296281
			public const int zoomposition_closebutton_margin = 2131296281;
			
			// aapt resource value: 2131296284
			public const int zoomposition_control_measurement = 2131296284;
			
			// aapt resource value: 2131296283
			public const int zoomposition_notification_margin_bottom = 2131296283;
			
			// aapt resource value: 2131296282
			public const int zoomposition_notification_margin_top = 2131296282;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		/// <summary>
		///  This resource used to define the drawable XML type.
		/// </summary>
		public partial class Drawable {
			
			// aapt resource value: 2130837504
			public const int ActionBar_Elroto_Logo = 2130837504;
			
			// aapt resource value: 2130837505
			public const int ActionBarGradient = 2130837505;
			
			// aapt resource value: 2130837506
			public const int AppIcon = 2130837506;
			
			// aapt resource value: 2130837507
			public const int back = 2130837507;
			
			// aapt resource value: 2130837508
			public const int BackArrow = 2130837508;
			
			// aapt resource value: 2130837509
			public const int BlueButtonGradient = 2130837509;
			
			// aapt resource value: 2130837510
			public const int CE_logo = 2130837510;
			
			// aapt resource value: 2130837511
			public const int check_disabled = 2130837511;
			
			// aapt resource value: 2130837512
			public const int check_enabled = 2130837512;
			
			// aapt resource value: 2130837513
			public const int checkmark = 2130837513;
			
			// aapt resource value: 2130837514
			public const int common_full_open_on_phone = 2130837514;
			
			// aapt resource value: 2130837515
			public const int common_ic_googleplayservices = 2130837515;
			
			// aapt resource value: 2130837516
			public const int common_signin_btn_icon_dark = 2130837516;
			
			// aapt resource value: 2130837517
			public const int common_signin_btn_icon_disabled_dark = 2130837517;
			
			// aapt resource value: 2130837518
			public const int common_signin_btn_icon_disabled_focus_dark = 2130837518;
			
			// aapt resource value: 2130837519
			public const int common_signin_btn_icon_disabled_focus_light = 2130837519;
			
			// aapt resource value: 2130837520
			public const int common_signin_btn_icon_disabled_light = 2130837520;
			
			// aapt resource value: 2130837521
			public const int common_signin_btn_icon_focus_dark = 2130837521;
			
			// aapt resource value: 2130837522
			public const int common_signin_btn_icon_focus_light = 2130837522;
			
			// aapt resource value: 2130837523
			public const int common_signin_btn_icon_light = 2130837523;
			
			// aapt resource value: 2130837524
			public const int common_signin_btn_icon_normal_dark = 2130837524;
			
			// aapt resource value: 2130837525
			public const int common_signin_btn_icon_normal_light = 2130837525;
			
			// aapt resource value: 2130837526
			public const int common_signin_btn_icon_pressed_dark = 2130837526;
			
			// aapt resource value: 2130837527
			public const int common_signin_btn_icon_pressed_light = 2130837527;
			
			// aapt resource value: 2130837528
			public const int common_signin_btn_text_dark = 2130837528;
			
			// aapt resource value: 2130837529
			public const int common_signin_btn_text_disabled_dark = 2130837529;
			
			// aapt resource value: 2130837530
			public const int common_signin_btn_text_disabled_focus_dark = 2130837530;
			
			// aapt resource value: 2130837531
			public const int common_signin_btn_text_disabled_focus_light = 2130837531;
			
			// aapt resource value: 2130837532
			public const int common_signin_btn_text_disabled_light = 2130837532;
			
			// aapt resource value: 2130837533
			public const int common_signin_btn_text_focus_dark = 2130837533;
			
			// aapt resource value: 2130837534
			public const int common_signin_btn_text_focus_light = 2130837534;
			
			// aapt resource value: 2130837535
			public const int common_signin_btn_text_light = 2130837535;
			
			// aapt resource value: 2130837536
			public const int common_signin_btn_text_normal_dark = 2130837536;
			
			// aapt resource value: 2130837537
			public const int common_signin_btn_text_normal_light = 2130837537;
			
			// aapt resource value: 2130837538
			public const int common_signin_btn_text_pressed_dark = 2130837538;
			
			// aapt resource value: 2130837539
			public const int common_signin_btn_text_pressed_light = 2130837539;
			
			// aapt resource value: 2130837540
			public const int ComPilot2_FunctionButton = 2130837540;
			
			// aapt resource value: 2130837541
			public const int ComPilot2_MainButton = 2130837541;
			
			// aapt resource value: 2130837542
			public const int ComPilot_setup01 = 2130837542;
			
			// aapt resource value: 2130837543
			public const int ComPilot_setup02 = 2130837543;
			
			// aapt resource value: 2130837544
			public const int ComPilot_setup03 = 2130837544;
			
			// aapt resource value: 2130837545
			public const int ComPilotAir2_MainButton = 2130837545;
			
			// aapt resource value: 2130837546
			public const int ComPilotAir_setup01 = 2130837546;
			
			// aapt resource value: 2130837547
			public const int ComPilotAir_setup02 = 2130837547;
			
			// aapt resource value: 2130837548
			public const int ComPilotAir_setup03 = 2130837548;
			
			// aapt resource value: 2130837549
			public const int Connection_button = 2130837549;
			
			// aapt resource value: 2130837550
			public const int Connection_connected = 2130837550;
			
			// aapt resource value: 2130837551
			public const int Connection_disconnected = 2130837551;
			
			// aapt resource value: 2130837552
			public const int ConnectionScreen_BatteryGreen = 2130837552;
			
			// aapt resource value: 2130837553
			public const int ConnectionScreen_BatteryRed = 2130837553;
			
			// aapt resource value: 2130837554
			public const int ConnectionScreen_ComPilot_Check = 2130837554;
			
			// aapt resource value: 2130837555
			public const int ConnectionScreen_ComPilot_Fail = 2130837555;
			
			// aapt resource value: 2130837556
			public const int ConnectionScreen_ComPilot_Question = 2130837556;
			
			// aapt resource value: 2130837557
			public const int ConnectionScreen_ComPilotAir_Check = 2130837557;
			
			// aapt resource value: 2130837558
			public const int ConnectionScreen_ComPilotAir_Fail = 2130837558;
			
			// aapt resource value: 2130837559
			public const int ConnectionScreen_ComPilotAir_Question = 2130837559;
			
			// aapt resource value: 2130837560
			public const int ConnectionScreen_LeftHI_Check = 2130837560;
			
			// aapt resource value: 2130837561
			public const int ConnectionScreen_LeftHI_Fail = 2130837561;
			
			// aapt resource value: 2130837562
			public const int ConnectionScreen_LeftHI_NoHi = 2130837562;
			
			// aapt resource value: 2130837563
			public const int ConnectionScreen_LeftHI_QuestionMark = 2130837563;
			
			// aapt resource value: 2130837564
			public const int ConnectionScreen_Mobile_Check = 2130837564;
			
			// aapt resource value: 2130837565
			public const int ConnectionScreen_Mobile_Fail = 2130837565;
			
			// aapt resource value: 2130837566
			public const int ConnectionScreen_Mobile_Question = 2130837566;
			
			// aapt resource value: 2130837567
			public const int ConnectionScreen_RightHI_Check = 2130837567;
			
			// aapt resource value: 2130837568
			public const int ConnectionScreen_RightHI_Fail = 2130837568;
			
			// aapt resource value: 2130837569
			public const int ConnectionScreen_RightHI_NoHi = 2130837569;
			
			// aapt resource value: 2130837570
			public const int ConnectionScreen_RightHI_QuestionMark = 2130837570;
			
			// aapt resource value: 2130837571
			public const int DemoBar_CloseIcon = 2130837571;
			
			// aapt resource value: 2130837572
			public const int EditTextBackground = 2130837572;
			
			// aapt resource value: 2130837573
			public const int GreenButtonGradient = 2130837573;
			
			// aapt resource value: 2130837574
			public const int Header = 2130837574;
			
			// aapt resource value: 2130837575
			public const int Help_ComPilot2 = 2130837575;
			
			// aapt resource value: 2130837576
			public const int Help_ComPilotAir = 2130837576;
			
			// aapt resource value: 2130837577
			public const int Home_button = 2130837577;
			
			// aapt resource value: 2130837578
			public const int HomeButton_disabled = 2130837578;
			
			// aapt resource value: 2130837579
			public const int HomeButton_down = 2130837579;
			
			// aapt resource value: 2130837580
			public const int HomeButton_up = 2130837580;
			
			// aapt resource value: 2130837581
			public const int ic_plusone_medium_off_client = 2130837581;
			
			// aapt resource value: 2130837582
			public const int ic_plusone_small_off_client = 2130837582;
			
			// aapt resource value: 2130837583
			public const int ic_plusone_standard_off_client = 2130837583;
			
			// aapt resource value: 2130837584
			public const int ic_plusone_tall_off_client = 2130837584;
			
			// aapt resource value: 2130837585
			public const int Icon_Info = 2130837585;
			
			// aapt resource value: 2130837586
			public const int Icon_Setp01 = 2130837586;
			
			// aapt resource value: 2130837587
			public const int Icon_Setp02 = 2130837587;
			
			// aapt resource value: 2130837588
			public const int Icon_Setp03 = 2130837588;
			
			// aapt resource value: 2130837589
			public const int Icon_Setp04 = 2130837589;
			
			// aapt resource value: 2130837590
			public const int Icon_Setp05 = 2130837590;
			
			// aapt resource value: 2130837591
			public const int Introduction_Stage1 = 2130837591;
			
			// aapt resource value: 2130837592
			public const int Introduction_Stage2 = 2130837592;
			
			// aapt resource value: 2130837593
			public const int Introduction_Stage3 = 2130837593;
			
			// aapt resource value: 2130837594
			public const int ListElement_CheckMark = 2130837594;
			
			// aapt resource value: 2130837595
			public const int ListElement_CheckMark_Disabled = 2130837595;
			
			// aapt resource value: 2130837596
			public const int ListElement_NextArrow = 2130837596;
			
			// aapt resource value: 2130837597
			public const int OrangeButtonGradient = 2130837597;
			
			// aapt resource value: 2130837598
			public const int Pairing_ComPilot2_Connected = 2130837598;
			
			// aapt resource value: 2130837599
			public const int Pairing_ComPilot2_Failed = 2130837599;
			
			// aapt resource value: 2130837600
			public const int Pairing_ComPilot2_Linking = 2130837600;
			
			// aapt resource value: 2130837601
			public const int Pairing_ComPilotAir_Connected = 2130837601;
			
			// aapt resource value: 2130837602
			public const int Pairing_ComPilotAir_Failed = 2130837602;
			
			// aapt resource value: 2130837603
			public const int Pairing_ComPilotAir_Linking = 2130837603;
			
			// aapt resource value: 2130837604
			public const int ElrotoLogo = 2130837604;
			
			// aapt resource value: 2130837605
			public const int Ping_button = 2130837605;
			
			// aapt resource value: 2130837606
			public const int powered_by_google_dark = 2130837606;
			
			// aapt resource value: 2130837607
			public const int powered_by_google_light = 2130837607;
			
			// aapt resource value: 2130837608
			public const int ProgramIcon_AudioInput_Disabled = 2130837608;
			
			// aapt resource value: 2130837609
			public const int ProgramIcon_AudioInput_Pressed = 2130837609;
			
			// aapt resource value: 2130837610
			public const int ProgramIcon_AudioInput_Selected = 2130837610;
			
			// aapt resource value: 2130837611
			public const int ProgramIcon_AudioInput_SelectedDisabled = 2130837611;
			
			// aapt resource value: 2130837612
			public const int ProgramIcon_AudioInput_Unselected = 2130837612;
			
			// aapt resource value: 2130837613
			public const int ProgramIcon_Automatic_Disabled = 2130837613;
			
			// aapt resource value: 2130837614
			public const int ProgramIcon_Automatic_Pressed = 2130837614;
			
			// aapt resource value: 2130837615
			public const int ProgramIcon_Automatic_Selected = 2130837615;
			
			// aapt resource value: 2130837616
			public const int ProgramIcon_Automatic_SelectedDisabled = 2130837616;
			
			// aapt resource value: 2130837617
			public const int ProgramIcon_Automatic_Unselected = 2130837617;
			
			// aapt resource value: 2130837618
			public const int ProgramIcon_BT_Disabled = 2130837618;
			
			// aapt resource value: 2130837619
			public const int ProgramIcon_BT_Pressed = 2130837619;
			
			// aapt resource value: 2130837620
			public const int ProgramIcon_BT_Selected = 2130837620;
			
			// aapt resource value: 2130837621
			public const int ProgramIcon_BT_SelectedDisabled = 2130837621;
			
			// aapt resource value: 2130837622
			public const int ProgramIcon_BT_Unselected = 2130837622;
			
			// aapt resource value: 2130837623
			public const int ProgramIcon_BTPhone_Disabled = 2130837623;
			
			// aapt resource value: 2130837624
			public const int ProgramIcon_BTPhone_Pressed = 2130837624;
			
			// aapt resource value: 2130837625
			public const int ProgramIcon_BTPhone_Selected = 2130837625;
			
			// aapt resource value: 2130837626
			public const int ProgramIcon_BTPhone_SelectedDisabled = 2130837626;
			
			// aapt resource value: 2130837627
			public const int ProgramIcon_BTPhone_Unselected = 2130837627;
			
			// aapt resource value: 2130837628
			public const int ProgramIcon_CalmSituation_Disabled = 2130837628;
			
			// aapt resource value: 2130837629
			public const int ProgramIcon_CalmSituation_Pressed = 2130837629;
			
			// aapt resource value: 2130837630
			public const int ProgramIcon_CalmSituation_Selected = 2130837630;
			
			// aapt resource value: 2130837631
			public const int ProgramIcon_CalmSituation_SelectedDisabled = 2130837631;
			
			// aapt resource value: 2130837632
			public const int ProgramIcon_CalmSituation_Unselected = 2130837632;
			
			// aapt resource value: 2130837633
			public const int ProgramIcon_Comfort_Disabled = 2130837633;
			
			// aapt resource value: 2130837634
			public const int ProgramIcon_Comfort_Pressed = 2130837634;
			
			// aapt resource value: 2130837635
			public const int ProgramIcon_Comfort_Selected = 2130837635;
			
			// aapt resource value: 2130837636
			public const int ProgramIcon_Comfort_SelectedDisabled = 2130837636;
			
			// aapt resource value: 2130837637
			public const int ProgramIcon_Comfort_Unselected = 2130837637;
			
			// aapt resource value: 2130837638
			public const int ProgramIcon_Custom_Disabled = 2130837638;
			
			// aapt resource value: 2130837639
			public const int ProgramIcon_Custom_Pressed = 2130837639;
			
			// aapt resource value: 2130837640
			public const int ProgramIcon_Custom_Selected = 2130837640;
			
			// aapt resource value: 2130837641
			public const int ProgramIcon_Custom_SelectedDisabled = 2130837641;
			
			// aapt resource value: 2130837642
			public const int ProgramIcon_Custom_Unselected = 2130837642;
			
			// aapt resource value: 2130837643
			public const int ProgramIcon_FM_Disabled = 2130837643;
			
			// aapt resource value: 2130837644
			public const int ProgramIcon_FM_Pressed = 2130837644;
			
			// aapt resource value: 2130837645
			public const int ProgramIcon_FM_Selected = 2130837645;
			
			// aapt resource value: 2130837646
			public const int ProgramIcon_FM_SelectedDisabled = 2130837646;
			
			// aapt resource value: 2130837647
			public const int ProgramIcon_FM_Unselected = 2130837647;
			
			// aapt resource value: 2130837648
			public const int ProgramIcon_Music_Disabled = 2130837648;
			
			// aapt resource value: 2130837649
			public const int ProgramIcon_Music_Pressed = 2130837649;
			
			// aapt resource value: 2130837650
			public const int ProgramIcon_Music_Selected = 2130837650;
			
			// aapt resource value: 2130837651
			public const int ProgramIcon_Music_SelectedDisabled = 2130837651;
			
			// aapt resource value: 2130837652
			public const int ProgramIcon_Music_Unselected = 2130837652;
			
			// aapt resource value: 2130837653
			public const int ProgramIcon_Mute_Disabled = 2130837653;
			
			// aapt resource value: 2130837654
			public const int ProgramIcon_Mute_Pressed = 2130837654;
			
			// aapt resource value: 2130837655
			public const int ProgramIcon_Mute_Selected = 2130837655;
			
			// aapt resource value: 2130837656
			public const int ProgramIcon_Mute_SelectedDisabled = 2130837656;
			
			// aapt resource value: 2130837657
			public const int ProgramIcon_Mute_Unselected = 2130837657;
			
			// aapt resource value: 2130837658
			public const int ProgramIcon_P10_Disabled = 2130837658;
			
			// aapt resource value: 2130837659
			public const int ProgramIcon_P10_Pressed = 2130837659;
			
			// aapt resource value: 2130837660
			public const int ProgramIcon_P10_Selected = 2130837660;
			
			// aapt resource value: 2130837661
			public const int ProgramIcon_P10_SelectedDisabled = 2130837661;
			
			// aapt resource value: 2130837662
			public const int ProgramIcon_P10_Unselected = 2130837662;
			
			// aapt resource value: 2130837663
			public const int ProgramIcon_P1_Disabled = 2130837663;
			
			// aapt resource value: 2130837664
			public const int ProgramIcon_P1_Pressed = 2130837664;
			
			// aapt resource value: 2130837665
			public const int ProgramIcon_P1_Selected = 2130837665;
			
			// aapt resource value: 2130837666
			public const int ProgramIcon_P1_SelectedDisabled = 2130837666;
			
			// aapt resource value: 2130837667
			public const int ProgramIcon_P1_Unselected = 2130837667;
			
			// aapt resource value: 2130837668
			public const int ProgramIcon_P2_Disabled = 2130837668;
			
			// aapt resource value: 2130837669
			public const int ProgramIcon_P2_Pressed = 2130837669;
			
			// aapt resource value: 2130837670
			public const int ProgramIcon_P2_Selected = 2130837670;
			
			// aapt resource value: 2130837671
			public const int ProgramIcon_P2_SelectedDisabled = 2130837671;
			
			// aapt resource value: 2130837672
			public const int ProgramIcon_P2_Unselected = 2130837672;
			
			// aapt resource value: 2130837673
			public const int ProgramIcon_P3_Disabled = 2130837673;
			
			// aapt resource value: 2130837674
			public const int ProgramIcon_P3_Pressed = 2130837674;
			
			// aapt resource value: 2130837675
			public const int ProgramIcon_P3_Selected = 2130837675;
			
			// aapt resource value: 2130837676
			public const int ProgramIcon_P3_SelectedDisabled = 2130837676;
			
			// aapt resource value: 2130837677
			public const int ProgramIcon_P3_Unselected = 2130837677;
			
			// aapt resource value: 2130837678
			public const int ProgramIcon_P4_Disabled = 2130837678;
			
			// aapt resource value: 2130837679
			public const int ProgramIcon_P4_Pressed = 2130837679;
			
			// aapt resource value: 2130837680
			public const int ProgramIcon_P4_Selected = 2130837680;
			
			// aapt resource value: 2130837681
			public const int ProgramIcon_P4_SelectedDisabled = 2130837681;
			
			// aapt resource value: 2130837682
			public const int ProgramIcon_P4_Unselected = 2130837682;
			
			// aapt resource value: 2130837683
			public const int ProgramIcon_P5_Disabled = 2130837683;
			
			// aapt resource value: 2130837684
			public const int ProgramIcon_P5_Pressed = 2130837684;
			
			// aapt resource value: 2130837685
			public const int ProgramIcon_P5_Selected = 2130837685;
			
			// aapt resource value: 2130837686
			public const int ProgramIcon_P5_SelectedDisabled = 2130837686;
			
			// aapt resource value: 2130837687
			public const int ProgramIcon_P5_Unselected = 2130837687;
			
			// aapt resource value: 2130837688
			public const int ProgramIcon_P6_Disabled = 2130837688;
			
			// aapt resource value: 2130837689
			public const int ProgramIcon_P6_Pressed = 2130837689;
			
			// aapt resource value: 2130837690
			public const int ProgramIcon_P6_Selected = 2130837690;
			
			// aapt resource value: 2130837691
			public const int ProgramIcon_P6_SelectedDisabled = 2130837691;
			
			// aapt resource value: 2130837692
			public const int ProgramIcon_P6_Unselected = 2130837692;
			
			// aapt resource value: 2130837693
			public const int ProgramIcon_P7_Disabled = 2130837693;
			
			// aapt resource value: 2130837694
			public const int ProgramIcon_P7_Pressed = 2130837694;
			
			// aapt resource value: 2130837695
			public const int ProgramIcon_P7_Selected = 2130837695;
			
			// aapt resource value: 2130837696
			public const int ProgramIcon_P7_SelectedDisabled = 2130837696;
			
			// aapt resource value: 2130837697
			public const int ProgramIcon_P7_Unselected = 2130837697;
			
			// aapt resource value: 2130837698
			public const int ProgramIcon_P8_Disabled = 2130837698;
			
			// aapt resource value: 2130837699
			public const int ProgramIcon_P8_Pressed = 2130837699;
			
			// aapt resource value: 2130837700
			public const int ProgramIcon_P8_Selected = 2130837700;
			
			// aapt resource value: 2130837701
			public const int ProgramIcon_P8_SelectedDisabled = 2130837701;
			
			// aapt resource value: 2130837702
			public const int ProgramIcon_P8_Unselected = 2130837702;
			
			// aapt resource value: 2130837703
			public const int ProgramIcon_P9_Disabled = 2130837703;
			
			// aapt resource value: 2130837704
			public const int ProgramIcon_P9_Pressed = 2130837704;
			
			// aapt resource value: 2130837705
			public const int ProgramIcon_P9_Selected = 2130837705;
			
			// aapt resource value: 2130837706
			public const int ProgramIcon_P9_SelectedDisabled = 2130837706;
			
			// aapt resource value: 2130837707
			public const int ProgramIcon_P9_Unselected = 2130837707;
			
			// aapt resource value: 2130837708
			public const int ProgramIcon_Phone_Disabled = 2130837708;
			
			// aapt resource value: 2130837709
			public const int ProgramIcon_Phone_Pressed = 2130837709;
			
			// aapt resource value: 2130837710
			public const int ProgramIcon_Phone_Selected = 2130837710;
			
			// aapt resource value: 2130837711
			public const int ProgramIcon_Phone_SelectedDisabled = 2130837711;
			
			// aapt resource value: 2130837712
			public const int ProgramIcon_Phone_Unselected = 2130837712;
			
			// aapt resource value: 2130837713
			public const int ProgramIcon_ReverbRoom_Disabled = 2130837713;
			
			// aapt resource value: 2130837714
			public const int ProgramIcon_ReverbRoom_Pressed = 2130837714;
			
			// aapt resource value: 2130837715
			public const int ProgramIcon_ReverbRoom_Selected = 2130837715;
			
			// aapt resource value: 2130837716
			public const int ProgramIcon_ReverbRoom_SelectedDisabled = 2130837716;
			
			// aapt resource value: 2130837717
			public const int ProgramIcon_ReverbRoom_Unselected = 2130837717;
			
			// aapt resource value: 2130837718
			public const int ProgramIcon_SpeechInCar_Disabled = 2130837718;
			
			// aapt resource value: 2130837719
			public const int ProgramIcon_SpeechInCar_Pressed = 2130837719;
			
			// aapt resource value: 2130837720
			public const int ProgramIcon_SpeechInCar_Selected = 2130837720;
			
			// aapt resource value: 2130837721
			public const int ProgramIcon_SpeechInCar_SelectedDisabled = 2130837721;
			
			// aapt resource value: 2130837722
			public const int ProgramIcon_SpeechInCar_Unselected = 2130837722;
			
			// aapt resource value: 2130837723
			public const int ProgramIcon_SpeechInNoise_Disabled = 2130837723;
			
			// aapt resource value: 2130837724
			public const int ProgramIcon_SpeechInNoise_Pressed = 2130837724;
			
			// aapt resource value: 2130837725
			public const int ProgramIcon_SpeechInNoise_Selected = 2130837725;
			
			// aapt resource value: 2130837726
			public const int ProgramIcon_SpeechInNoise_SelectedDisabled = 2130837726;
			
			// aapt resource value: 2130837727
			public const int ProgramIcon_SpeechInNoise_Unselected = 2130837727;
			
			// aapt resource value: 2130837728
			public const int ProgramIcon_SpeechInWind_Disabled = 2130837728;
			
			// aapt resource value: 2130837729
			public const int ProgramIcon_SpeechInWind_Pressed = 2130837729;
			
			// aapt resource value: 2130837730
			public const int ProgramIcon_SpeechInWind_Selected = 2130837730;
			
			// aapt resource value: 2130837731
			public const int ProgramIcon_SpeechInWind_SelectedDisabled = 2130837731;
			
			// aapt resource value: 2130837732
			public const int ProgramIcon_SpeechInWind_Unselected = 2130837732;
			
			// aapt resource value: 2130837733
			public const int ProgramIcon_StereoZoom_Disabled = 2130837733;
			
			// aapt resource value: 2130837734
			public const int ProgramIcon_StereoZoom_Pressed = 2130837734;
			
			// aapt resource value: 2130837735
			public const int ProgramIcon_StereoZoom_Selected = 2130837735;
			
			// aapt resource value: 2130837736
			public const int ProgramIcon_StereoZoom_SelectedDisabled = 2130837736;
			
			// aapt resource value: 2130837737
			public const int ProgramIcon_StereoZoom_Unselected = 2130837737;
			
			// aapt resource value: 2130837738
			public const int ProgramIcon_TCoil_Disabled = 2130837738;
			
			// aapt resource value: 2130837739
			public const int ProgramIcon_TCoil_Pressed = 2130837739;
			
			// aapt resource value: 2130837740
			public const int ProgramIcon_TCoil_Selected = 2130837740;
			
			// aapt resource value: 2130837741
			public const int ProgramIcon_TCoil_SelectedDisabled = 2130837741;
			
			// aapt resource value: 2130837742
			public const int ProgramIcon_TCoil_Unselected = 2130837742;
			
			// aapt resource value: 2130837743
			public const int ProgramIcon_TV_Disabled = 2130837743;
			
			// aapt resource value: 2130837744
			public const int ProgramIcon_TV_Pressed = 2130837744;
			
			// aapt resource value: 2130837745
			public const int ProgramIcon_TV_Selected = 2130837745;
			
			// aapt resource value: 2130837746
			public const int ProgramIcon_TV_SelectedDisabled = 2130837746;
			
			// aapt resource value: 2130837747
			public const int ProgramIcon_TV_Unselected = 2130837747;
			
			// aapt resource value: 2130837748
			public const int ProgramIcon_ZoomControl_Disabled = 2130837748;
			
			// aapt resource value: 2130837749
			public const int ProgramIcon_ZoomControl_Pressed = 2130837749;
			
			// aapt resource value: 2130837750
			public const int ProgramIcon_ZoomControl_Selected = 2130837750;
			
			// aapt resource value: 2130837751
			public const int ProgramIcon_ZoomControl_SelectedDisabled = 2130837751;
			
			// aapt resource value: 2130837752
			public const int ProgramIcon_ZoomControl_Unselected = 2130837752;
			
			// aapt resource value: 2130837753
			public const int ProgramToggle_button = 2130837753;
			
			// aapt resource value: 2130837754
			public const int ProgramToggle_disabled = 2130837754;
			
			// aapt resource value: 2130837755
			public const int ProgramToggle_down = 2130837755;
			
			// aapt resource value: 2130837756
			public const int ProgramToggle_up = 2130837756;
			
			// aapt resource value: 2130837757
			public const int Rectangle_Green = 2130837757;
			
			// aapt resource value: 2130837758
			public const int RemoteControl_CircleButton = 2130837758;
			
			// aapt resource value: 2130837759
			public const int RemoteControl_CircleButton_Disabled = 2130837759;
			
			// aapt resource value: 2130837760
			public const int RemoteControl_CircleButton_Enabled = 2130837760;
			
			// aapt resource value: 2130837761
			public const int RemoteControl_CircleButton_Pressed = 2130837761;
			
			// aapt resource value: 2130837762
			public const int RemoteControl_HomeButton = 2130837762;
			
			// aapt resource value: 2130837763
			public const int RemoteControl_HomeButton_Disabled = 2130837763;
			
			// aapt resource value: 2130837764
			public const int RemoteControl_HomeButton_Enabled = 2130837764;
			
			// aapt resource value: 2130837765
			public const int RemoteControl_HomeButton_Pressed = 2130837765;
			
			// aapt resource value: 2130837766
			public const int RemoteControl_MuteButton = 2130837766;
			
			// aapt resource value: 2130837767
			public const int RemoteControl_MuteButton_Disabled = 2130837767;
			
			// aapt resource value: 2130837768
			public const int RemoteControl_MuteButton_Enabled = 2130837768;
			
			// aapt resource value: 2130837769
			public const int RemoteControl_MuteButton_Pressed = 2130837769;
			
			// aapt resource value: 2130837770
			public const int RemoteControl_ProgramToggleButton = 2130837770;
			
			// aapt resource value: 2130837771
			public const int RemoteControl_ProgramToggleButton_Disabled = 2130837771;
			
			// aapt resource value: 2130837772
			public const int RemoteControl_ProgramToggleButton_Enabled = 2130837772;
			
			// aapt resource value: 2130837773
			public const int RemoteControl_ProgramToggleButton_Pressed = 2130837773;
			
			// aapt resource value: 2130837774
			public const int RemoteControl_ThumbImage = 2130837774;
			
			// aapt resource value: 2130837775
			public const int RemoteControl_ThumbImage_Disabled = 2130837775;
			
			// aapt resource value: 2130837776
			public const int RemoteControl_ThumbImage_Enabled = 2130837776;
			
			// aapt resource value: 2130837777
			public const int RemoteControl_ThumbImage_Pressed = 2130837777;
			
			// aapt resource value: 2130837778
			public const int RemoteControl_UnmuteButton = 2130837778;
			
			// aapt resource value: 2130837779
			public const int RemoteControl_UnmuteButton_Disabled = 2130837779;
			
			// aapt resource value: 2130837780
			public const int RemoteControl_UnmuteButton_Enabled = 2130837780;
			
			// aapt resource value: 2130837781
			public const int RemoteControl_UnmuteButton_Pressed = 2130837781;
			
			// aapt resource value: 2130837782
			public const int RemoteControl_VolumeDownButton = 2130837782;
			
			// aapt resource value: 2130837783
			public const int RemoteControl_VolumeDownButton_Disabled = 2130837783;
			
			// aapt resource value: 2130837784
			public const int RemoteControl_VolumeDownButton_Enabled = 2130837784;
			
			// aapt resource value: 2130837785
			public const int RemoteControl_VolumeDownButton_Pressed = 2130837785;
			
			// aapt resource value: 2130837786
			public const int RemoteControl_VolumeUpButton = 2130837786;
			
			// aapt resource value: 2130837787
			public const int RemoteControl_VolumeUpButton_Disabled = 2130837787;
			
			// aapt resource value: 2130837788
			public const int RemoteControl_VolumeUpButton_Enabled = 2130837788;
			
			// aapt resource value: 2130837789
			public const int RemoteControl_VolumeUpButton_Pressed = 2130837789;
			
			// aapt resource value: 2130837790
			public const int RequiredAcc_ComPIlot2 = 2130837790;
			
			// aapt resource value: 2130837791
			public const int RequiredAcc_ComPIlotAir = 2130837791;
			
			// aapt resource value: 2130837792
			public const int SegmentedRadio_checked_default = 2130837792;
			
			// aapt resource value: 2130837793
			public const int SegmentedRadio_checked_left = 2130837793;
			
			// aapt resource value: 2130837794
			public const int SegmentedRadio_checked_middle = 2130837794;
			
			// aapt resource value: 2130837795
			public const int SegmentedRadio_checked_right = 2130837795;
			
			// aapt resource value: 2130837796
			public const int SegmentedRadio_unchecked_default = 2130837796;
			
			// aapt resource value: 2130837797
			public const int SegmentedRadio_unchecked_left = 2130837797;
			
			// aapt resource value: 2130837798
			public const int SegmentedRadio_unchecked_middle = 2130837798;
			
			// aapt resource value: 2130837799
			public const int SegmentedRadio_unchecked_right = 2130837799;
			
			// aapt resource value: 2130837800
			public const int SettingsIcon = 2130837800;
			
			// aapt resource value: 2130837801
			public const int SettingsLogoGradient = 2130837801;
			
			// aapt resource value: 2130837802
			public const int SetupIcon_AccConfiguration = 2130837802;
			
			// aapt resource value: 2130837803
			public const int SetupIcon_AppSettings = 2130837803;
			
			// aapt resource value: 2130837804
			public const int SetupIcon_Connection = 2130837804;
			
			// aapt resource value: 2130837805
			public const int SetupIcon_Help = 2130837805;
			
			// aapt resource value: 2130837806
			public const int SplashScreenActivity_SplashScreen = 2130837806;
			
			// aapt resource value: 2130837807
			public const int StatusBar_Icon_Check = 2130837807;
			
			// aapt resource value: 2130837808
			public const int StatusBar_Icon_Error = 2130837808;
			
			// aapt resource value: 2130837809
			public const int StatusBar_Icon_Info = 2130837809;
			
			// aapt resource value: 2130837810
			public const int StatusBar_Icon_Question = 2130837810;
			
			// aapt resource value: 2130837811
			public const int StatusBar_Icon_Warning = 2130837811;
			
			// aapt resource value: 2130837812
			public const int Steps_01 = 2130837812;
			
			// aapt resource value: 2130837813
			public const int Steps_02 = 2130837813;
			
			// aapt resource value: 2130837814
			public const int Steps_03 = 2130837814;
			
			// aapt resource value: 2130837815
			public const int Steps_04 = 2130837815;
			
			// aapt resource value: 2130837816
			public const int Steps_05 = 2130837816;
			
			// aapt resource value: 2130837817
			public const int Steps_06 = 2130837817;
			
			// aapt resource value: 2130837818
			public const int Steps_07 = 2130837818;
			
			// aapt resource value: 2130837819
			public const int Steps_08 = 2130837819;
			
			// aapt resource value: 2130837820
			public const int Steps_09 = 2130837820;
			
			// aapt resource value: 2130837821
			public const int Steps_10 = 2130837821;
			
			// aapt resource value: 2130837822
			public const int Steps_11 = 2130837822;
			
			// aapt resource value: 2130837823
			public const int Steps_12 = 2130837823;
			
			// aapt resource value: 2130837824
			public const int Steps_13 = 2130837824;
			
			// aapt resource value: 2130837825
			public const int Stream_Resume = 2130837825;
			
			// aapt resource value: 2130837826
			public const int Stream_Resume_Disabled = 2130837826;
			
			// aapt resource value: 2130837827
			public const int Stream_Resume_Enabled = 2130837827;
			
			// aapt resource value: 2130837828
			public const int Stream_Resume_Pressed = 2130837828;
			
			// aapt resource value: 2130837829
			public const int Stream_Stop = 2130837829;
			
			// aapt resource value: 2130837830
			public const int Stream_Stop_Disabled = 2130837830;
			
			// aapt resource value: 2130837831
			public const int Stream_Stop_Enabled = 2130837831;
			
			// aapt resource value: 2130837832
			public const int Stream_Stop_Pressed = 2130837832;
			
			// aapt resource value: 2130837833
			public const int Stream_VolumeDown = 2130837833;
			
			// aapt resource value: 2130837834
			public const int Stream_VolumeDown_Disabled = 2130837834;
			
			// aapt resource value: 2130837835
			public const int Stream_VolumeDown_Enabled = 2130837835;
			
			// aapt resource value: 2130837836
			public const int Stream_VolumeDown_Pressed = 2130837836;
			
			// aapt resource value: 2130837837
			public const int Stream_VolumeUp = 2130837837;
			
			// aapt resource value: 2130837838
			public const int Stream_VolumeUp_Disabled = 2130837838;
			
			// aapt resource value: 2130837839
			public const int Stream_VolumeUp_Enabled = 2130837839;
			
			// aapt resource value: 2130837840
			public const int Stream_VolumeUp_Pressed = 2130837840;
			
			// aapt resource value: 2130837841
			public const int TimeIcon = 2130837841;
			
			// aapt resource value: 2130837842
			public const int UserConsentView_TermsOfUse = 2130837842;
			
			// aapt resource value: 2130837843
			public const int UserConsentView_TermsOfUse_Selected = 2130837843;
			
			// aapt resource value: 2130837844
			public const int UserConsentView_TermsOfUse_Unselected = 2130837844;
			
			// aapt resource value: 2130837845
			public const int vc_range_control_center_item = 2130837845;
			
			// aapt resource value: 2130837846
			public const int vc_range_control_item = 2130837846;
			
			// aapt resource value: 2130837847
			public const int vc_range_control_item_green = 2130837847;
			
			// aapt resource value: 2130837848
			public const int vc_range_control_item_green_big = 2130837848;
			
			// aapt resource value: 2130837849
			public const int vc_range_control_item_green_big_disabled = 2130837849;
			
			// aapt resource value: 2130837850
			public const int vc_range_control_item_green_disabled = 2130837850;
			
			// aapt resource value: 2130837851
			public const int vc_range_control_item_grey = 2130837851;
			
			// aapt resource value: 2130837852
			public const int vc_range_control_item_grey_big = 2130837852;
			
			// aapt resource value: 2130837853
			public const int vc_range_control_item_grey_big_disabled = 2130837853;
			
			// aapt resource value: 2130837854
			public const int vc_range_control_item_grey_disabled = 2130837854;
			
			// aapt resource value: 2130837855
			public const int vc_range_control_selected_center_item = 2130837855;
			
			// aapt resource value: 2130837856
			public const int vc_range_control_selected_item = 2130837856;
			
			// aapt resource value: 2130837857
			public const int VolumeDown_button = 2130837857;
			
			// aapt resource value: 2130837858
			public const int VolumeDown_disabled = 2130837858;
			
			// aapt resource value: 2130837859
			public const int VolumeDown_down = 2130837859;
			
			// aapt resource value: 2130837860
			public const int VolumeDown_up = 2130837860;
			
			// aapt resource value: 2130837861
			public const int VolumeUp_button = 2130837861;
			
			// aapt resource value: 2130837862
			public const int VolumeUp_disabled = 2130837862;
			
			// aapt resource value: 2130837863
			public const int VolumeUp_down = 2130837863;
			
			// aapt resource value: 2130837864
			public const int VolumeUp_up = 2130837864;
			
			// aapt resource value: 2130837865
			public const int vpi__tab_indicator = 2130837865;
			
			// aapt resource value: 2130837866
			public const int vpi__tab_selected_focused_holo = 2130837866;
			
			// aapt resource value: 2130837867
			public const int vpi__tab_selected_holo = 2130837867;
			
			// aapt resource value: 2130837868
			public const int vpi__tab_selected_pressed_holo = 2130837868;
			
			// aapt resource value: 2130837869
			public const int vpi__tab_unselected_focused_holo = 2130837869;
			
			// aapt resource value: 2130837870
			public const int vpi__tab_unselected_holo = 2130837870;
			
			// aapt resource value: 2130837871
			public const int vpi__tab_unselected_pressed_holo = 2130837871;
			
			// aapt resource value: 2130837872
			public const int ZoomPosition_Auto_Disabled = 2130837872;
			
			// aapt resource value: 2130837873
			public const int ZoomPosition_Auto_Pressed = 2130837873;
			
			// aapt resource value: 2130837874
			public const int ZoomPosition_Auto_Selected = 2130837874;
			
			// aapt resource value: 2130837875
			public const int ZoomPosition_Auto_SelectedDisabled = 2130837875;
			
			// aapt resource value: 2130837876
			public const int ZoomPosition_Auto_Unselected = 2130837876;
			
			// aapt resource value: 2130837877
			public const int ZoomPosition_Back_Disabled = 2130837877;
			
			// aapt resource value: 2130837878
			public const int ZoomPosition_Back_Pressed = 2130837878;
			
			// aapt resource value: 2130837879
			public const int ZoomPosition_Back_Selected = 2130837879;
			
			// aapt resource value: 2130837880
			public const int ZoomPosition_Back_SelectedDisabled = 2130837880;
			
			// aapt resource value: 2130837881
			public const int ZoomPosition_Back_Unselected = 2130837881;
			
			// aapt resource value: 2130837882
			public const int ZoomPosition_Front_Disabled = 2130837882;
			
			// aapt resource value: 2130837883
			public const int ZoomPosition_Front_Pressed = 2130837883;
			
			// aapt resource value: 2130837884
			public const int ZoomPosition_Front_Selected = 2130837884;
			
			// aapt resource value: 2130837885
			public const int ZoomPosition_Front_SelectedDisabled = 2130837885;
			
			// aapt resource value: 2130837886
			public const int ZoomPosition_Front_Unselected = 2130837886;
			
			// aapt resource value: 2130837887
			public const int ZoomPosition_Left_Disabled = 2130837887;
			
			// aapt resource value: 2130837888
			public const int ZoomPosition_Left_Pressed = 2130837888;
			
			// aapt resource value: 2130837889
			public const int ZoomPosition_Left_Selected = 2130837889;
			
			// aapt resource value: 2130837890
			public const int ZoomPosition_Left_SelectedDisabled = 2130837890;
			
			// aapt resource value: 2130837891
			public const int ZoomPosition_Left_Unselected = 2130837891;
			
			// aapt resource value: 2130837892
			public const int ZoomPosition_Right_Disabled = 2130837892;
			
			// aapt resource value: 2130837893
			public const int ZoomPosition_Right_Pressed = 2130837893;
			
			// aapt resource value: 2130837894
			public const int ZoomPosition_Right_Selected = 2130837894;
			
			// aapt resource value: 2130837895
			public const int ZoomPosition_Right_SelectedDisabled = 2130837895;
			
			// aapt resource value: 2130837896
			public const int ZoomPosition_Right_Unselected = 2130837896;
			
			// aapt resource value: 2130837897
			public const int ZoomPositionDialog_Button_Auto = 2130837897;
			
			// aapt resource value: 2130837898
			public const int ZoomPositionDialog_Button_Back = 2130837898;
			
			// aapt resource value: 2130837899
			public const int ZoomPositionDialog_Button_Front = 2130837899;
			
			// aapt resource value: 2130837900
			public const int ZoomPositionDialog_Button_Left = 2130837900;
			
			// aapt resource value: 2130837901
			public const int ZoomPositionDialog_Button_Right = 2130837901;
			
			// aapt resource value: 2130837902
			public const int ZoomPositionDialog_Circle = 2130837902;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		/// <summary>
		///  This resource used to define resource IDs specific to the Android platform.
		/// </summary>
		public partial class Id {
			
			// aapt resource value: 2131427378
			public const int About_Compatibility_DescriptionTextView = 2131427378;
			
			// aapt resource value: 2131427377
			public const int About_Compatibility_TitleTextView = 2131427377;
			
			// aapt resource value: 2131427388
			public const int About_Disclaimer_DescriptionTextView = 2131427388;
			
			// aapt resource value: 2131427387
			public const int About_Disclaimer_TitleTextView = 2131427387;
			
			// aapt resource value: 2131427380
			public const int About_Functionality_DescriptionTextView = 2131427380;
			
			// aapt resource value: 2131427379
			public const int About_Functionality_TitleTextView = 2131427379;
			
			// aapt resource value: 2131427386
			public const int About_Manufacturer_DescriptionTextView = 2131427386;
			
			// aapt resource value: 2131427385
			public const int About_Manufacturer_TitleTextView = 2131427385;
			
			// aapt resource value: 2131427384
			public const int About_Elroto_DescriptionTextView = 2131427384;
			
			// aapt resource value: 2131427383
			public const int About_Elroto_TitleTextView = 2131427383;
			
			// aapt resource value: 2131427376
			public const int About_RcApp_DescriptionTextView = 2131427376;
			
			// aapt resource value: 2131427375
			public const int About_RcApp_TitleTextView = 2131427375;
			
			// aapt resource value: 2131427382
			public const int About_TermsOfUse_DescriptionTextView = 2131427382;
			
			// aapt resource value: 2131427381
			public const int About_TermsOfUse_TitleTextView = 2131427381;
			
			// aapt resource value: 2131427532
			public const int AccessoryConfiguration_AlertMode = 2131427532;
			
			// aapt resource value: 2131427392
			public const int AccessoryConfiguration_AlertModePreview = 2131427392;
			
			// aapt resource value: 2131427531
			public const int AccessoryConfiguration_AlertTypeTextView = 2131427531;
			
			// aapt resource value: 2131427328
			public const int AccessoryConfiguration_ButtonConfiguration_FocusSink = 2131427328;
			
			// aapt resource value: 2131427394
			public const int AccessoryConfiguration_ButtonConfigurationTextView = 2131427394;
			
			// aapt resource value: 2131427456
			public const int AccessoryConfiguration_ButtonFunction_FunctionSelectTextView = 2131427456;
			
			// aapt resource value: 2131427453
			public const int AccessoryConfiguration_ButtonFunction_SelectTextView = 2131427453;
			
			// aapt resource value: 2131427397
			public const int AccessoryConfiguration_CallerIdSwitch = 2131427397;
			
			// aapt resource value: 2131427395
			public const int AccessoryConfiguration_DialingOptions = 2131427395;
			
			// aapt resource value: 2131427396
			public const int AccessoryConfiguration_DuringCallOptions = 2131427396;
			
			// aapt resource value: 2131427332
			public const int AccessoryConfiguration_FunctionButtonDialingOptionsGroup = 2131427332;
			
			// aapt resource value: 2131427336
			public const int AccessoryConfiguration_FunctionButtonDuringCallOptionsGroup = 2131427336;
			
			// aapt resource value: 2131427334
			public const int AccessoryConfiguration_FunctionButtonSpeedDialLayout = 2131427334;
			
			// aapt resource value: 2131427333
			public const int AccessoryConfiguration_FunctionButtonSpeedDialNumber = 2131427333;
			
			// aapt resource value: 2131427454
			public const int AccessoryConfiguration_FunctionButtonTextView = 2131427454;
			
			// aapt resource value: 2131427455
			public const int AccessoryConfiguration_FunctionLongPressInstructionTextView = 2131427455;
			
			// aapt resource value: 2131427393
			public const int AccessoryConfiguration_LanguagePreview = 2131427393;
			
			// aapt resource value: 2131427398
			public const int AccessoryConfiguration_LockButtonsSwitch = 2131427398;
			
			// aapt resource value: 2131427452
			public const int AccessoryConfiguration_LongPressInstructionTextView = 2131427452;
			
			// aapt resource value: 2131427329
			public const int AccessoryConfiguration_MainButtonDialingOptionsGroup = 2131427329;
			
			// aapt resource value: 2131427335
			public const int AccessoryConfiguration_MainButtonDuringCallOptionsGroup = 2131427335;
			
			// aapt resource value: 2131427330
			public const int AccessoryConfiguration_MainButtonSpeedDialLayout = 2131427330;
			
			// aapt resource value: 2131427331
			public const int AccessoryConfiguration_MainButtonSpeedDialNumber = 2131427331;
			
			// aapt resource value: 2131427451
			public const int AccessoryConfiguration_MainButtonTextView = 2131427451;
			
			// aapt resource value: 2131427391
			public const int AccessoryConfiguration_MessagesLayout = 2131427391;
			
			// aapt resource value: 2131427390
			public const int AccessoryConfiguration_MessagesTextView = 2131427390;
			
			// aapt resource value: 2131427399
			public const int AccessoryConfiguration_StartPairingButton = 2131427399;
			
			// aapt resource value: 2131427537
			public const int AccessoryConfiguration_VoiceAlertLanguage = 2131427537;
			
			// aapt resource value: 2131427536
			public const int AccessoryConfiguration_VoiceAlertLanguageTextView = 2131427536;
			
			// aapt resource value: 2131427535
			public const int AccessoryConfiguration_VoiceAlertLevel = 2131427535;
			
			// aapt resource value: 2131427534
			public const int AccessoryConfiguration_VoiceAlertLevelTextView = 2131427534;
			
			// aapt resource value: 2131427533
			public const int AccessoryConfiguration_VoiceAlertSubView = 2131427533;
			
			// aapt resource value: 2131427389
			public const int AccessoryConfigurationFragment_MainLayout = 2131427389;
			
			// aapt resource value: 2131427403
			public const int AccessoryConnected_ConnectedImageView = 2131427403;
			
			// aapt resource value: 2131427402
			public const int AccessoryConnected_DevicesFoundTextView = 2131427402;
			
			// aapt resource value: 2131427404
			public const int AccessoryConnected_FinishButton = 2131427404;
			
			// aapt resource value: 2131427401
			public const int AccessoryConnected_TitleImageView = 2131427401;
			
			// aapt resource value: 2131427409
			public const int AccessoryConnectionFailed_ComPilot2Connected = 2131427409;
			
			// aapt resource value: 2131427407
			public const int AccessoryConnectionFailed_ConnectionFailedImageView = 2131427407;
			
			// aapt resource value: 2131427405
			public const int AccessoryConnectionFailed_MessageLinearLayout = 2131427405;
			
			// aapt resource value: 2131427406
			public const int AccessoryConnectionFailed_MessageTextView = 2131427406;
			
			// aapt resource value: 2131427410
			public const int AccessoryConnectionFailed_StartOverButton = 2131427410;
			
			// aapt resource value: 2131427420
			public const int AccessoryConnectivity_AccessoryImage = 2131427420;
			
			// aapt resource value: 2131427422
			public const int AccessoryConnectivity_AccessoryLabel = 2131427422;
			
			// aapt resource value: 2131427421
			public const int AccessoryConnectivity_BatteryStatusView = 2131427421;
			
			// aapt resource value: 2131427411
			public const int AccessoryConnectivity_CheckLeftButton = 2131427411;
			
			// aapt resource value: 2131427412
			public const int AccessoryConnectivity_CheckRightButton = 2131427412;
			
			// aapt resource value: 2131427416
			public const int AccessoryConnectivity_HiImageSpacer = 2131427416;
			
			// aapt resource value: 2131427413
			public const int AccessoryConnectivity_LeftHiGroup = 2131427413;
			
			// aapt resource value: 2131427414
			public const int AccessoryConnectivity_LeftHiImage = 2131427414;
			
			// aapt resource value: 2131427415
			public const int AccessoryConnectivity_LeftHiLabel = 2131427415;
			
			// aapt resource value: 2131427423
			public const int AccessoryConnectivity_MobileImage = 2131427423;
			
			// aapt resource value: 2131427424
			public const int AccessoryConnectivity_MobileLabelTextView = 2131427424;
			
			// aapt resource value: 2131427417
			public const int AccessoryConnectivity_RightHiGroup = 2131427417;
			
			// aapt resource value: 2131427418
			public const int AccessoryConnectivity_RightHiImage = 2131427418;
			
			// aapt resource value: 2131427419
			public const int AccessoryConnectivity_RightHiLabel = 2131427419;
			
			// aapt resource value: 2131427408
			public const int Android_AccessoryConnectionFailed_NanoComConnected = 2131427408;
			
			// aapt resource value: 2131427449
			public const int AppSettings_DemoModeSwitch = 2131427449;
			
			// aapt resource value: 2131427446
			public const int AppSettings_LanguageButton = 2131427446;
			
			// aapt resource value: 2131427445
			public const int AppSettings_LanguageTextView = 2131427445;
			
			// aapt resource value: 2131427444
			public const int AppSettings_MainLayout = 2131427444;
			
			// aapt resource value: 2131427447
			public const int AppSettings_PairStreamerButton = 2131427447;
			
			// aapt resource value: 2131427448
			public const int AppSettings_ViewIntroductionButton = 2131427448;
			
			// aapt resource value: 2131427371
			public const int Auto = 2131427371;
			
			// aapt resource value: 2131427372
			public const int Back = 2131427372;
			
			// aapt resource value: 2131427366
			public const int Balance = 2131427366;
			
			// aapt resource value: 2131427368
			public const int Both = 2131427368;
			
			// aapt resource value: 2131427475
			public const int ComPilot2InstructionIndicator = 2131427475;
			
			// aapt resource value: 2131427474
			public const int ComPilot2InstructionPager = 2131427474;
			
			// aapt resource value: 2131427651
			public const int ComPilot2InstructionsActivity_Menu_Connect = 2131427651;
			
			// aapt resource value: 2131427484
			public const int DemoLayout_ContentViewContainer = 2131427484;
			
			// aapt resource value: 2131427485
			public const int DemoLayout_DemoBar = 2131427485;
			
			// aapt resource value: 2131427486
			public const int DemoLayout_DemoBarMessageTextView = 2131427486;
			
			// aapt resource value: 2131427435
			public const int Dubai_RcApp_Android_AccessoryDiscoveryActivity_ConnectingLinearLayout = 2131427435;
			
			// aapt resource value: 2131427436
			public const int Dubai_RcApp_Android_AccessoryDiscoveryActivity_ConnectingProgressBar = 2131427436;
			
			// aapt resource value: 2131427437
			public const int Dubai_RcApp_Android_AccessoryDiscoveryActivity_ConnectingTextView = 2131427437;
			
			// aapt resource value: 2131427434
			public const int Dubai_RcApp_Android_AccessoryDiscoveryActivity_DetectedAccessoriesListView = 2131427434;
			
			// aapt resource value: 2131427431
			public const int Dubai_RcApp_Android_AccessoryDiscoveryActivity_DeviceFoundImageView = 2131427431;
			
			// aapt resource value: 2131427430
			public const int Dubai_RcApp_Android_AccessoryDiscoveryActivity_DeviceFoundRelativeLayout = 2131427430;
			
			// aapt resource value: 2131427432
			public const int Dubai_RcApp_Android_AccessoryDiscoveryActivity_DeviceFoundTextView = 2131427432;
			
			// aapt resource value: 2131427428
			public const int Dubai_RcApp_Android_AccessoryDiscoveryActivity_DevicePairingInstructionsLayout = 2131427428;
			
			// aapt resource value: 2131427429
			public const int Dubai_RcApp_Android_AccessoryDiscoveryActivity_DevicePairingInstructionsTextView = 2131427429;
			
			// aapt resource value: 2131427425
			public const int Dubai_RcApp_Android_AccessoryDiscoveryActivity_DeviceSearchLinearLayout = 2131427425;
			
			// aapt resource value: 2131427426
			public const int Dubai_RcApp_Android_AccessoryDiscoveryActivity_DeviceSearchProgressBar = 2131427426;
			
			// aapt resource value: 2131427427
			public const int Dubai_RcApp_Android_AccessoryDiscoveryActivity_DevicesSearchTextView = 2131427427;
			
			// aapt resource value: 2131427433
			public const int Dubai_RcApp_Android_AccessoryDiscoveryActivity_SelectTextView = 2131427433;
			
			// aapt resource value: 2131427441
			public const int Dubai_RcApp_Android_AccessoryDiscoveryItemLayout_ConnectButton = 2131427441;
			
			// aapt resource value: 2131427438
			public const int Dubai_RcApp_Android_AccessoryDiscoveryItemLayout_DeviceLinearLayout = 2131427438;
			
			// aapt resource value: 2131427440
			public const int Dubai_RcApp_Android_AccessoryDiscoveryItemLayout_DeviceSerialNumberTextView = 2131427440;
			
			// aapt resource value: 2131427439
			public const int Dubai_RcApp_Android_AccessoryDiscoveryItemLayout_DeviceTitleTextView = 2131427439;
			
			// aapt resource value: 2131427654
			public const int Dubai_RcApp_Android_NanoComInstructionsActivity_Menu_Connect = 2131427654;
			
			// aapt resource value: 2131427442
			public const int Dubai_RcApp_Android_RemoteControlStandardActivity_ConnectionStatusIndicator = 2131427442;
			
			// aapt resource value: 2131427443
			public const int Dubai_RcApp_Android_RemoteControlStandardActivity_SideIndicator = 2131427443;
			
			// aapt resource value: 2131427490
			public const int EnableBluetooth_ContinueButton = 2131427490;
			
			// aapt resource value: 2131427488
			public const int EnableBluetooth_DescriptionTextView = 2131427488;
			
			// aapt resource value: 2131427489
			public const int EnableBluetooth_EnableBluetoothButton = 2131427489;
			
			// aapt resource value: 2131427487
			public const int EnableBluetooth_MessageTextView = 2131427487;
			
			// aapt resource value: 2131427373
			public const int Front = 2131427373;
			
			// aapt resource value: 2131427497
			public const int Help_AboutButton = 2131427497;
			
			// aapt resource value: 2131427492
			public const int Help_ComPilot2InstructionsButton = 2131427492;
			
			// aapt resource value: 2131427493
			public const int Help_ComPilotAirInstructionsButton = 2131427493;
			
			// aapt resource value: 2131427457
			public const int Help_Instructions_ButtonsTextView = 2131427457;
			
			// aapt resource value: 2131427458
			public const int Help_Instructions_ComPilot2_Title01TextView = 2131427458;
			
			// aapt resource value: 2131427459
			public const int Help_Instructions_ComPilot2_Title02TextView = 2131427459;
			
			// aapt resource value: 2131427460
			public const int Help_Instructions_ComPilot2_Title03TextView = 2131427460;
			
			// aapt resource value: 2131427461
			public const int Help_Instructions_ComPilot2_Title04TextView = 2131427461;
			
			// aapt resource value: 2131427462
			public const int Help_Instructions_ComPilot2_Title05TextView = 2131427462;
			
			// aapt resource value: 2131427464
			public const int Help_Instructions_ComPilot2_Title06TextView = 2131427464;
			
			// aapt resource value: 2131427465
			public const int Help_Instructions_ComPilot2_Title07TextView = 2131427465;
			
			// aapt resource value: 2131427466
			public const int Help_Instructions_ComPilot2_Title08TextView = 2131427466;
			
			// aapt resource value: 2131427467
			public const int Help_Instructions_ComPilot2_Title09TextView = 2131427467;
			
			// aapt resource value: 2131427469
			public const int Help_Instructions_ComPilot2_Title10TextView = 2131427469;
			
			// aapt resource value: 2131427470
			public const int Help_Instructions_ComPilot2_Title11TextView = 2131427470;
			
			// aapt resource value: 2131427472
			public const int Help_Instructions_ComPilot2_Title12TextView = 2131427472;
			
			// aapt resource value: 2131427473
			public const int Help_Instructions_ComPilot2_Title13TextView = 2131427473;
			
			// aapt resource value: 2131427476
			public const int Help_Instructions_ComPilotAir_Title01TextView = 2131427476;
			
			// aapt resource value: 2131427477
			public const int Help_Instructions_ComPilotAir_Title02TextView = 2131427477;
			
			// aapt resource value: 2131427478
			public const int Help_Instructions_ComPilotAir_Title03TextView = 2131427478;
			
			// aapt resource value: 2131427479
			public const int Help_Instructions_ComPilotAir_Title04TextView = 2131427479;
			
			// aapt resource value: 2131427480
			public const int Help_Instructions_ComPilotAir_Title05TextView = 2131427480;
			
			// aapt resource value: 2131427481
			public const int Help_Instructions_ComPilotAir_Title06TextView = 2131427481;
			
			// aapt resource value: 2131427482
			public const int Help_Instructions_ComPilotAir_Title07TextView = 2131427482;
			
			// aapt resource value: 2131427483
			public const int Help_Instructions_ComPilotAir_Title08TextView = 2131427483;
			
			// aapt resource value: 2131427468
			public const int Help_Instructions_IndicatorLightsTextView = 2131427468;
			
			// aapt resource value: 2131427463
			public const int Help_Instructions_InputsTextView = 2131427463;
			
			// aapt resource value: 2131427471
			public const int Help_Instructions_OtherTextView = 2131427471;
			
			// aapt resource value: 2131427495
			public const int Help_LinksButton = 2131427495;
			
			// aapt resource value: 2131427499
			public const int Help_PrivacyPolicyButton = 2131427499;
			
			// aapt resource value: 2131427496
			public const int Help_SupportAppButton = 2131427496;
			
			// aapt resource value: 2131427498
			public const int Help_SupportButton = 2131427498;
			
			// aapt resource value: 2131427494
			public const int Help_TroubleshootingButton = 2131427494;
			
			// aapt resource value: 2131427503
			public const int InstructionFragment_Description = 2131427503;
			
			// aapt resource value: 2131427500
			public const int InstructionFragment_InstructionImage = 2131427500;
			
			// aapt resource value: 2131427501
			public const int InstructionFragment_Number = 2131427501;
			
			// aapt resource value: 2131427504
			public const int InstructionFragment_SearchForDevicesContainer = 2131427504;
			
			// aapt resource value: 2131427502
			public const int InstructionFragment_Title = 2131427502;
			
			// aapt resource value: 2131427508
			public const int Introduction_DemoButton = 2131427508;
			
			// aapt resource value: 2131427505
			public const int Introduction_MainLayout = 2131427505;
			
			// aapt resource value: 2131427507
			public const int Introduction_PageIndicator = 2131427507;
			
			// aapt resource value: 2131427511
			public const int Introduction_StageOne_DescriptionTextView = 2131427511;
			
			// aapt resource value: 2131427510
			public const int Introduction_StageOne_TitleTextView = 2131427510;
			
			// aapt resource value: 2131427513
			public const int Introduction_StageThree_DescriptionTextView = 2131427513;
			
			// aapt resource value: 2131427512
			public const int Introduction_StageThree_TitleTextView = 2131427512;
			
			// aapt resource value: 2131427515
			public const int Introduction_StageTwo_DescriptionTextView = 2131427515;
			
			// aapt resource value: 2131427514
			public const int Introduction_StageTwo_TitleTextView = 2131427514;
			
			// aapt resource value: 2131427509
			public const int Introduction_StartButton = 2131427509;
			
			// aapt resource value: 2131427506
			public const int Introduction_ViewPager = 2131427506;
			
			// aapt resource value: 2131427518
			public const int LanguageSettings_LanguageListView = 2131427518;
			
			// aapt resource value: 2131427517
			public const int LanguageSettings_LanguageTextView = 2131427517;
			
			// aapt resource value: 2131427516
			public const int LanguageSettings_MainLayout = 2131427516;
			
			// aapt resource value: 2131427652
			public const int LanguageSettings_Menu_Cancel = 2131427652;
			
			// aapt resource value: 2131427653
			public const int LanguageSettings_Menu_Done = 2131427653;
			
			// aapt resource value: 2131427522
			public const int LanguageView_CheckmarkImageView = 2131427522;
			
			// aapt resource value: 2131427520
			public const int LanguageView_HeaderTextView = 2131427520;
			
			// aapt resource value: 2131427519
			public const int LanguageView_MainLayout = 2131427519;
			
			// aapt resource value: 2131427521
			public const int LanguageView_SubheaderTextView = 2131427521;
			
			// aapt resource value: 2131427369
			public const int Left = 2131427369;
			
			// aapt resource value: 2131427360
			public const int left = 2131427360;
			
			// aapt resource value: 2131427524
			public const int Links_ComPilot2Button = 2131427524;
			
			// aapt resource value: 2131427525
			public const int Links_ComPilotAirButton = 2131427525;
			
			// aapt resource value: 2131427527
			public const int Links_HearingLikeMeButton = 2131427527;
			
			// aapt resource value: 2131427523
			public const int Links_RcAppButton = 2131427523;
			
			// aapt resource value: 2131427526
			public const int Links_YouTubeButton = 2131427526;
			
			// aapt resource value: 2131427529
			public const int MessageBanner_IconImageView = 2131427529;
			
			// aapt resource value: 2131427528
			public const int MessageBanner_MainLayout = 2131427528;
			
			// aapt resource value: 2131427530
			public const int MessageBanner_MessageTextView = 2131427530;
			
			// aapt resource value: 2131427539
			public const int NanoComInstructionIndicator = 2131427539;
			
			// aapt resource value: 2131427538
			public const int NanoComInstructionPager = 2131427538;
			
			// aapt resource value: 2131427374
			public const int Neutral = 2131427374;
			
			// aapt resource value: 2131427543
			public const int PairingInstructions_ComPilot2Button = 2131427543;
			
			// aapt resource value: 2131427541
			public const int PairingInstructions_InstructionsTextView = 2131427541;
			
			// aapt resource value: 2131427542
			public const int PairingInstructions_Line1 = 2131427542;
			
			// aapt resource value: 2131427544
			public const int PairingInstructions_Line2 = 2131427544;
			
			// aapt resource value: 2131427545
			public const int PairingInstructions_NanoComButton = 2131427545;
			
			// aapt resource value: 2131427600
			public const int PairingInstructions_SearchForDevicesButton = 2131427600;
			
			// aapt resource value: 2131427540
			public const int PairingInstructions_SearchForDevicesContainer = 2131427540;
			
			// aapt resource value: 2131427547
			public const int PairingIntroduction_ComPilot2Label = 2131427547;
			
			// aapt resource value: 2131427549
			public const int PairingIntroduction_ContinueButton = 2131427549;
			
			// aapt resource value: 2131427546
			public const int PairingIntroduction_MessageTextView = 2131427546;
			
			// aapt resource value: 2131427548
			public const int PairingIntroduction_NanoComLabel = 2131427548;
			
			// aapt resource value: 2131427551
			public const int PrivacyPolicy_DescriptionTextView = 2131427551;
			
			// aapt resource value: 2131427550
			public const int PrivacyPolicy_TitleTextView = 2131427550;
			
			// aapt resource value: 2131427556
			public const int ProgramSelection_StreamingProgramFragmentContainer = 2131427556;
			
			// aapt resource value: 2131427553
			public const int ProgramSelection_StreamingProgramsHeader = 2131427553;
			
			// aapt resource value: 2131427552
			public const int ProgramSelection_ToggleProgramFragmentContainer = 2131427552;
			
			// aapt resource value: 2131427557
			public const int ProgramView_MainLayout = 2131427557;
			
			// aapt resource value: 2131427558
			public const int ProgramView_ProgramIcon = 2131427558;
			
			// aapt resource value: 2131427559
			public const int ProgramView_ProgramName = 2131427559;
			
			// aapt resource value: 2131427560
			public const int ProgramView_ProgramSubheaderText = 2131427560;
			
			// aapt resource value: 2131427561
			public const int ProgramView_StartupProgram = 2131427561;
			
			// aapt resource value: 2131427655
			public const int RemoteControlAdvancedActivity_Menu_Programs = 2131427655;
			
			// aapt resource value: 2131427656
			public const int RemoteControlAdvancedActivity_Menu_Settings = 2131427656;
			
			// aapt resource value: 2131427576
			public const int RemoteControlAdvancedFragment_CrosSystemSelectionControl = 2131427576;
			
			// aapt resource value: 2131427578
			public const int RemoteControlAdvancedFragment_CrosSystemSelectionControl_BalanceButton = 2131427578;
			
			// aapt resource value: 2131427577
			public const int RemoteControlAdvancedFragment_CrosSystemSelectionControl_VolumeButton = 2131427577;
			
			// aapt resource value: 2131427571
			public const int RemoteControlAdvancedFragment_HomeButton = 2131427571;
			
			// aapt resource value: 2131427563
			public const int RemoteControlAdvancedFragment_LeftVolumeRangeControl = 2131427563;
			
			// aapt resource value: 2131427592
			public const int RemoteControlAdvancedFragment_MainLinearLayout = 2131427592;
			
			// aapt resource value: 2131427569
			public const int RemoteControlAdvancedFragment_MuteButton = 2131427569;
			
			// aapt resource value: 2131427570
			public const int RemoteControlAdvancedFragment_ProgramToggleButton = 2131427570;
			
			// aapt resource value: 2131427567
			public const int RemoteControlAdvancedFragment_RightVolumeRangeControl = 2131427567;
			
			// aapt resource value: 2131427572
			public const int RemoteControlAdvancedFragment_SideSelectionControl = 2131427572;
			
			// aapt resource value: 2131427574
			public const int RemoteControlAdvancedFragment_SideSelectionControl_BothButton = 2131427574;
			
			// aapt resource value: 2131427573
			public const int RemoteControlAdvancedFragment_SideSelectionControl_LeftButton = 2131427573;
			
			// aapt resource value: 2131427575
			public const int RemoteControlAdvancedFragment_SideSelectionControl_RightButton = 2131427575;
			
			// aapt resource value: 2131427568
			public const int RemoteControlAdvancedFragment_SmallButtonsRelativeLayout = 2131427568;
			
			// aapt resource value: 2131427564
			public const int RemoteControlAdvancedFragment_VolumeButtonsInnerLinearLayout = 2131427564;
			
			// aapt resource value: 2131427562
			public const int RemoteControlAdvancedFragment_VolumeButtonsLinearLayout = 2131427562;
			
			// aapt resource value: 2131427566
			public const int RemoteControlAdvancedFragment_VolumeDownButton = 2131427566;
			
			// aapt resource value: 2131427565
			public const int RemoteControlAdvancedFragment_VolumeUpButton = 2131427565;
			
			// aapt resource value: 2131427581
			public const int RemoteControlCrosFragment_CrosBalanceButtonsLayout = 2131427581;
			
			// aapt resource value: 2131427580
			public const int RemoteControlCrosFragment_CrosBalanceSliderControl = 2131427580;
			
			// aapt resource value: 2131427582
			public const int RemoteControlCrosFragment_LeftLabelTextView = 2131427582;
			
			// aapt resource value: 2131427586
			public const int RemoteControlCrosFragment_MuteButtonsLayout = 2131427586;
			
			// aapt resource value: 2131427587
			public const int RemoteControlCrosFragment_MuteLeftSideButton = 2131427587;
			
			// aapt resource value: 2131427588
			public const int RemoteControlCrosFragment_MuteRightSideButton = 2131427588;
			
			// aapt resource value: 2131427583
			public const int RemoteControlCrosFragment_RightLabelTextView = 2131427583;
			
			// aapt resource value: 2131427584
			public const int RemoteControlCrosFragment_ShiftBalanceLeftButton = 2131427584;
			
			// aapt resource value: 2131427585
			public const int RemoteControlCrosFragment_ShiftBalanceRightButton = 2131427585;
			
			// aapt resource value: 2131427590
			public const int RemoteControlMasterActivity_RemoteControlAdvancedSelectionFragmentContainer = 2131427590;
			
			// aapt resource value: 2131427591
			public const int RemoteControlMasterActivity_RemoteControlFragmentContainer = 2131427591;
			
			// aapt resource value: 2131427589
			public const int RemoteControlMasterActivity_StreamingBarFragmentContainer = 2131427589;
			
			// aapt resource value: 2131427657
			public const int RemoteControlStandardActivity_Menu_Settings = 2131427657;
			
			// aapt resource value: 2131427599
			public const int RemoteControlStandardFragment_HomeButton = 2131427599;
			
			// aapt resource value: 2131427597
			public const int RemoteControlStandardFragment_MuteButton = 2131427597;
			
			// aapt resource value: 2131427598
			public const int RemoteControlStandardFragment_ProgramToggleButton = 2131427598;
			
			// aapt resource value: 2131427596
			public const int RemoteControlStandardFragment_SmallButtonsRelativeLayout = 2131427596;
			
			// aapt resource value: 2131427593
			public const int RemoteControlStandardFragment_VolumeButtonsLinearLayout = 2131427593;
			
			// aapt resource value: 2131427595
			public const int RemoteControlStandardFragment_VolumeDownButton = 2131427595;
			
			// aapt resource value: 2131427594
			public const int RemoteControlStandardFragment_VolumeUpButton = 2131427594;
			
			// aapt resource value: 2131427361
			public const int right = 2131427361;
			
			// aapt resource value: 2131427370
			public const int Right = 2131427370;
			
			// aapt resource value: 2131427606
			public const int Settings_AccessoryConfigurationButton = 2131427606;
			
			// aapt resource value: 2131427604
			public const int Settings_AccessoryConnectivityButton = 2131427604;
			
			// aapt resource value: 2131427605
			public const int Settings_AppSettingsButton = 2131427605;
			
			// aapt resource value: 2131427491
			public const int Settings_ConfigurationTextView = 2131427491;
			
			// aapt resource value: 2131427450
			public const int Settings_DemoModeSwitch_Description = 2131427450;
			
			// aapt resource value: 2131427607
			public const int Settings_HelpButton = 2131427607;
			
			// aapt resource value: 2131427601
			public const int Settings_MainLayout = 2131427601;
			
			// aapt resource value: 2131427602
			public const int Settings_StandardAdvancedSwitch = 2131427602;
			
			// aapt resource value: 2131427603
			public const int Settings_SwitchDescription = 2131427603;
			
			// aapt resource value: 2131427608
			public const int Settings_VersionTextView = 2131427608;
			
			// aapt resource value: 2131427609
			public const int SingleFragmentActivity_FragmentContainer = 2131427609;
			
			// aapt resource value: 2131427610
			public const int StreamingBar_MainLayout = 2131427610;
			
			// aapt resource value: 2131427612
			public const int StreamingBar_PauseButton = 2131427612;
			
			// aapt resource value: 2131427611
			public const int StreamingBar_Text = 2131427611;
			
			// aapt resource value: 2131427613
			public const int StreamingBar_VolumeButtonsLayout = 2131427613;
			
			// aapt resource value: 2131427614
			public const int StreamingBar_VolumeDownButton = 2131427614;
			
			// aapt resource value: 2131427615
			public const int StreamingBar_VolumeUpButton = 2131427615;
			
			// aapt resource value: 2131427555
			public const int StreamingProgramSelection_TitleDivider = 2131427555;
			
			// aapt resource value: 2131427554
			public const int StreamingProgramSelection_TitleTextView = 2131427554;
			
			// aapt resource value: 2131427621
			public const int Support_Connection_DescriptionTextView = 2131427621;
			
			// aapt resource value: 2131427620
			public const int Support_Connection_TitleTextView = 2131427620;
			
			// aapt resource value: 2131427617
			public const int Support_FAQ_DescriptionTextView = 2131427617;
			
			// aapt resource value: 2131427616
			public const int Support_FAQ_TitleTextView = 2131427616;
			
			// aapt resource value: 2131427619
			public const int Support_Troubleshooting_DescriptionTextView = 2131427619;
			
			// aapt resource value: 2131427618
			public const int Support_Troubleshooting_TitleTextView = 2131427618;
			
			// aapt resource value: 2131427623
			public const int Support_UserGuide_DescriptionTextView = 2131427623;
			
			// aapt resource value: 2131427622
			public const int Support_UserGuide_TitleTextView = 2131427622;
			
			// aapt resource value: 2131427624
			public const int Troubleshooting_ItemContainer = 2131427624;
			
			// aapt resource value: 2131427629
			public const int TroubleshootingButton_Button = 2131427629;
			
			// aapt resource value: 2131427626
			public const int TroubleshootingItem_Problem_DescriptionTextView = 2131427626;
			
			// aapt resource value: 2131427625
			public const int TroubleshootingItem_Problem_TitleTextView = 2131427625;
			
			// aapt resource value: 2131427628
			public const int TroubleshootingItem_Solution_DescriptionTextView = 2131427628;
			
			// aapt resource value: 2131427627
			public const int TroubleshootingItem_Solution_TitleTextView = 2131427627;
			
			// aapt resource value: 2131427637
			public const int UserConsentView_AcceptTermsOfUseCheckBox = 2131427637;
			
			// aapt resource value: 2131427638
			public const int UserConsentView_CancelButton = 2131427638;
			
			// aapt resource value: 2131427632
			public const int UserConsentView_DescriptionTextView = 2131427632;
			
			// aapt resource value: 2131427636
			public const int UserConsentView_DisclaimerDescriptionTextView = 2131427636;
			
			// aapt resource value: 2131427635
			public const int UserConsentView_DisclaimerTitleTextView = 2131427635;
			
			// aapt resource value: 2131427630
			public const int UserConsentView_MainLayout = 2131427630;
			
			// aapt resource value: 2131427639
			public const int UserConsentView_OkButton = 2131427639;
			
			// aapt resource value: 2131427634
			public const int UserConsentView_TermsOfUseDescriptionTextView = 2131427634;
			
			// aapt resource value: 2131427633
			public const int UserConsentView_TermsOfUseTitleTextView = 2131427633;
			
			// aapt resource value: 2131427631
			public const int UserConsentView_TitleTextView = 2131427631;
			
			// aapt resource value: 2131427367
			public const int Volume = 2131427367;
			
			// aapt resource value: 2131427643
			public const int ZoomControlGridLayout = 2131427643;
			
			// aapt resource value: 2131427646
			public const int ZoomPositionDialog_AutoButton = 2131427646;
			
			// aapt resource value: 2131427648
			public const int ZoomPositionDialog_BackButton = 2131427648;
			
			// aapt resource value: 2131427649
			public const int ZoomPositionDialog_CloseButton = 2131427649;
			
			// aapt resource value: 2131427644
			public const int ZoomPositionDialog_FrontButton = 2131427644;
			
			// aapt resource value: 2131427645
			public const int ZoomPositionDialog_LeftButton = 2131427645;
			
			// aapt resource value: 2131427640
			public const int ZoomPositionDialog_MainLayout = 2131427640;
			
			// aapt resource value: 2131427641
			public const int ZoomPositionDialog_NotificationMessage = 2131427641;
			
			// aapt resource value: 2131427642
			public const int ZoomPositionDialog_NotificationMessageText = 2131427642;
			
			// aapt resource value: 2131427647
			public const int ZoomPositionDialog_RightButton = 2131427647;
			
			// aapt resource value: 2131427337
			public const int adjust_height = 2131427337;
			
			// aapt resource value: 2131427338
			public const int adjust_width = 2131427338;
			
			// aapt resource value: 2131427353
			public const int book_now = 2131427353;
			
			// aapt resource value: 2131427364
			public const int bottom = 2131427364;
			
			// aapt resource value: 2131427349
			public const int buyButton = 2131427349;
			
			// aapt resource value: 2131427354
			public const int buy_now = 2131427354;
			
			// aapt resource value: 2131427355
			public const int buy_with_google = 2131427355;
			
			// aapt resource value: 2131427357
			public const int classic = 2131427357;
			
			// aapt resource value: 2131427356
			public const int donate_with_google = 2131427356;
			
			// aapt resource value: 2131427358
			public const int grayscale = 2131427358;
			
			// aapt resource value: 2131427344
			public const int holo_dark = 2131427344;
			
			// aapt resource value: 2131427345
			public const int holo_light = 2131427345;
			
			// aapt resource value: 2131427340
			public const int hybrid = 2131427340;
			
			// aapt resource value: 2131427650
			public const int listview_background_shape = 2131427650;
			
			// aapt resource value: 2131427351
			public const int match_parent = 2131427351;
			
			// aapt resource value: 2131427359
			public const int monochrome = 2131427359;
			
			// aapt resource value: 2131427339
			public const int none = 2131427339;
			
			// aapt resource value: 2131427341
			public const int normal = 2131427341;
			
			// aapt resource value: 2131427346
			public const int production = 2131427346;
			
			// aapt resource value: 2131427400
			public const int relativeLayout1 = 2131427400;
			
			// aapt resource value: 2131427347
			public const int sandbox = 2131427347;
			
			// aapt resource value: 2131427342
			public const int satellite = 2131427342;
			
			// aapt resource value: 2131427350
			public const int selectionDetails = 2131427350;
			
			// aapt resource value: 2131427579
			public const int spacer = 2131427579;
			
			// aapt resource value: 2131427348
			public const int strict_sandbox = 2131427348;
			
			// aapt resource value: 2131427343
			public const int terrain = 2131427343;
			
			// aapt resource value: 2131427365
			public const int top = 2131427365;
			
			// aapt resource value: 2131427362
			public const int triangle = 2131427362;
			
			// aapt resource value: 2131427363
			public const int underline = 2131427363;
			
			// aapt resource value: 2131427352
			public const int wrap_content = 2131427352;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		/// <summary>
		///  This resource used to define the integer XML type.
		/// </summary>
		public partial class Integer {
			
			// aapt resource value: 2131230721
			public const int default_circle_indicator_orientation = 2131230721;
			
			// aapt resource value: 2131230722
			public const int default_title_indicator_footer_indicator_style = 2131230722;
			
			// aapt resource value: 2131230723
			public const int default_title_indicator_line_position = 2131230723;
			
			// aapt resource value: 2131230724
			public const int default_underline_indicator_fade_delay = 2131230724;
			
			// aapt resource value: 2131230725
			public const int default_underline_indicator_fade_length = 2131230725;
			
			// aapt resource value: 2131230720
			public const int google_play_services_version = 2131230720;
			
			// aapt resource value: 2131230729
			public const int remotecontrol_bottombuttons_weight = 2131230729;
			
			// aapt resource value: 2131230727
			public const int remotecontrol_maincontainer_weight = 2131230727;
			
			// aapt resource value: 2131230726
			public const int remotecontrol_selection_weight = 2131230726;
			
			// aapt resource value: 2131230728
			public const int remotecontrol_volumebuttons_weight = 2131230728;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		/// <summary>
		///  This resource used to define the layout XML type.
		/// </summary>
		public partial class Layout {
			
			// aapt resource value: 2130903040
			public const int AboutFragment = 2130903040;
			
			// aapt resource value: 2130903041
			public const int AccessoryConfigurationFragment = 2130903041;
			
			// aapt resource value: 2130903042
			public const int AccessoryConnectedActivity = 2130903042;
			
			// aapt resource value: 2130903043
			public const int AccessoryConnectionFailedActivity = 2130903043;
			
			// aapt resource value: 2130903044
			public const int AccessoryConnectivityFragment = 2130903044;
			
			// aapt resource value: 2130903045
			public const int AccessoryDiscoveryActivity = 2130903045;
			
			// aapt resource value: 2130903046
			public const int AccessoryDiscoveryItemLayout = 2130903046;
			
			// aapt resource value: 2130903047
			public const int ActionBar = 2130903047;
			
			// aapt resource value: 2130903048
			public const int AppSettingsFragment = 2130903048;
			
			// aapt resource value: 2130903049
			public const int ComPilot2DialingOptionsFragment = 2130903049;
			
			// aapt resource value: 2130903050
			public const int ComPilot2DuringCallOptionsFragment = 2130903050;
			
			// aapt resource value: 2130903051
			public const int ComPilot2HelpFragment = 2130903051;
			
			// aapt resource value: 2130903052
			public const int ComPilot2InstructionsActivity = 2130903052;
			
			// aapt resource value: 2130903053
			public const int ComPilotAir2DialingOptionsFragment = 2130903053;
			
			// aapt resource value: 2130903054
			public const int ComPilotAir2DuringCallOptionsFragment = 2130903054;
			
			// aapt resource value: 2130903055
			public const int ComPilotAir2HelpFragment = 2130903055;
			
			// aapt resource value: 2130903056
			public const int DemoLayout = 2130903056;
			
			// aapt resource value: 2130903057
			public const int EnableBluetoothActivity = 2130903057;
			
			// aapt resource value: 2130903058
			public const int EnumRadioButton = 2130903058;
			
			// aapt resource value: 2130903059
			public const int EnumRadioButtonDivider = 2130903059;
			
			// aapt resource value: 2130903060
			public const int HelpFragment = 2130903060;
			
			// aapt resource value: 2130903061
			public const int InstructionFragment = 2130903061;
			
			// aapt resource value: 2130903062
			public const int IntroductionActivity = 2130903062;
			
			// aapt resource value: 2130903063
			public const int IntroductionStageOneFragment = 2130903063;
			
			// aapt resource value: 2130903064
			public const int IntroductionStageThreeFragment = 2130903064;
			
			// aapt resource value: 2130903065
			public const int IntroductionStageTwoFragment = 2130903065;
			
			// aapt resource value: 2130903066
			public const int LanguageSettingsFragment = 2130903066;
			
			// aapt resource value: 2130903067
			public const int LanguageView = 2130903067;
			
			// aapt resource value: 2130903068
			public const int LinksFragment = 2130903068;
			
			// aapt resource value: 2130903069
			public const int MessageBanner = 2130903069;
			
			// aapt resource value: 2130903070
			public const int MessagesFragment = 2130903070;
			
			// aapt resource value: 2130903071
			public const int NanoComInstructionsActivity = 2130903071;
			
			// aapt resource value: 2130903072
			public const int PairingInstructionsActivity = 2130903072;
			
			// aapt resource value: 2130903073
			public const int PairingIntroductionFragment = 2130903073;
			
			// aapt resource value: 2130903074
			public const int PrivacyPolicyFragment = 2130903074;
			
			// aapt resource value: 2130903075
			public const int ProgramSelectionActivity = 2130903075;
			
			// aapt resource value: 2130903076
			public const int ProgramView = 2130903076;
			
			// aapt resource value: 2130903077
			public const int RemoteControlAdvancedFragment = 2130903077;
			
			// aapt resource value: 2130903078
			public const int RemoteControlAdvancedSelectionFragment = 2130903078;
			
			// aapt resource value: 2130903079
			public const int RemoteControlCrosFragment = 2130903079;
			
			// aapt resource value: 2130903080
			public const int RemoteControlMasterActivity = 2130903080;
			
			// aapt resource value: 2130903081
			public const int RemoteControlStandardFragment = 2130903081;
			
			// aapt resource value: 2130903082
			public const int SearchForDevicesButtonLayout = 2130903082;
			
			// aapt resource value: 2130903083
			public const int SettingsFragment = 2130903083;
			
			// aapt resource value: 2130903084
			public const int SingleFragmentActivity = 2130903084;
			
			// aapt resource value: 2130903085
			public const int SplashScreenActivity = 2130903085;
			
			// aapt resource value: 2130903086
			public const int StreamingBarFragment = 2130903086;
			
			// aapt resource value: 2130903087
			public const int SupportFragment = 2130903087;
			
			// aapt resource value: 2130903088
			public const int TroubleshootingFragment = 2130903088;
			
			// aapt resource value: 2130903089
			public const int TroubleshootingItemFragment = 2130903089;
			
			// aapt resource value: 2130903090
			public const int TroubleshootingListItem = 2130903090;
			
			// aapt resource value: 2130903091
			public const int UserConsentView = 2130903091;
			
			// aapt resource value: 2130903092
			public const int ZoomPositionDialog = 2130903092;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		/// <summary>
		///  This resource used to define the menu XML type.
		/// </summary>
		public partial class Menu {
			
			// aapt resource value: 2131492864
			public const int AccessoryDiscoveryActivity = 2131492864;
			
			// aapt resource value: 2131492865
			public const int ComPilot2InstructionsActivity = 2131492865;
			
			// aapt resource value: 2131492866
			public const int LanguageSettingsActivity = 2131492866;
			
			// aapt resource value: 2131492867
			public const int NanoComInstructionsActivity = 2131492867;
			
			// aapt resource value: 2131492868
			public const int RemoteControlAdvancedActivity = 2131492868;
			
			// aapt resource value: 2131492869
			public const int RemoteControlStandardActivity = 2131492869;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		/// <summary>
		///  This resource used to define the raw XML type.
		/// </summary>
		public partial class Raw {
			
			// aapt resource value: 2130968576
			public const int gtm_analytics = 2130968576;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		/// <summary>
		///  This resource used to define the string XML type.
		/// </summary>
		public partial class String {
			
			// aapt resource value: 2131099684
			public const int ApplicationName = 2131099684;
			
			// aapt resource value: 2131099683
			public const int Hello = 2131099683;
			
			// aapt resource value: 2131099650
			public const int accept = 2131099650;
			
			// aapt resource value: 2131099657
			public const int common_android_wear_notification_needs_update_text = 2131099657;
			
			// aapt resource value: 2131099670
			public const int common_android_wear_update_text = 2131099670;
			
			// aapt resource value: 2131099668
			public const int common_android_wear_update_title = 2131099668;
			
			// aapt resource value: 2131099666
			public const int common_google_play_services_enable_button = 2131099666;
			
			// aapt resource value: 2131099665
			public const int common_google_play_services_enable_text = 2131099665;
			
			// aapt resource value: 2131099664
			public const int common_google_play_services_enable_title = 2131099664;
			
			// aapt resource value: 2131099659
			public const int common_google_play_services_error_notification_requested_by_msg = 2131099659;
			
			// aapt resource value: 2131099663
			public const int common_google_play_services_install_button = 2131099663;
			
			// aapt resource value: 2131099661
			public const int common_google_play_services_install_text_phone = 2131099661;
			
			// aapt resource value: 2131099662
			public const int common_google_play_services_install_text_tablet = 2131099662;
			
			// aapt resource value: 2131099660
			public const int common_google_play_services_install_title = 2131099660;
			
			// aapt resource value: 2131099674
			public const int common_google_play_services_invalid_account_text = 2131099674;
			
			// aapt resource value: 2131099673
			public const int common_google_play_services_invalid_account_title = 2131099673;
			
			// aapt resource value: 2131099658
			public const int common_google_play_services_needs_enabling_title = 2131099658;
			
			// aapt resource value: 2131099672
			public const int common_google_play_services_network_error_text = 2131099672;
			
			// aapt resource value: 2131099671
			public const int common_google_play_services_network_error_title = 2131099671;
			
			// aapt resource value: 2131099655
			public const int common_google_play_services_notification_needs_installation_title = 2131099655;
			
			// aapt resource value: 2131099656
			public const int common_google_play_services_notification_needs_update_title = 2131099656;
			
			// aapt resource value: 2131099654
			public const int common_google_play_services_notification_ticker = 2131099654;
			
			// aapt resource value: 2131099675
			public const int common_google_play_services_unknown_issue = 2131099675;
			
			// aapt resource value: 2131099677
			public const int common_google_play_services_unsupported_text = 2131099677;
			
			// aapt resource value: 2131099676
			public const int common_google_play_services_unsupported_title = 2131099676;
			
			// aapt resource value: 2131099678
			public const int common_google_play_services_update_button = 2131099678;
			
			// aapt resource value: 2131099669
			public const int common_google_play_services_update_text = 2131099669;
			
			// aapt resource value: 2131099667
			public const int common_google_play_services_update_title = 2131099667;
			
			// aapt resource value: 2131099681
			public const int common_open_on_phone = 2131099681;
			
			// aapt resource value: 2131099679
			public const int common_signin_button_text = 2131099679;
			
			// aapt resource value: 2131099680
			public const int common_signin_button_text_long = 2131099680;
			
			// aapt resource value: 2131099653
			public const int create_calendar_message = 2131099653;
			
			// aapt resource value: 2131099652
			public const int create_calendar_title = 2131099652;
			
			// aapt resource value: 2131099651
			public const int decline = 2131099651;
			
			// aapt resource value: 2131099649
			public const int store_picture_message = 2131099649;
			
			// aapt resource value: 2131099648
			public const int store_picture_title = 2131099648;
			
			// aapt resource value: 2131099682
			public const int wallet_buy_button_place_holder = 2131099682;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		/// <summary>
		///  This resource used to define the style XML type.
		/// </summary>
		public partial class Style {
			
			// aapt resource value: 2131034143
			public const int AccessoryConfiguration_ActionBarStyle = 2131034143;
			
			// aapt resource value: 2131034138
			public const int AccessoryConfigurationTheme = 2131034138;
			
			// aapt resource value: 2131034137
			public const int AccessoryConnectivity_ActionBarStyle = 2131034137;
			
			// aapt resource value: 2131034136
			public const int AccessoryConnectivityTheme = 2131034136;
			
			// aapt resource value: 2131034131
			public const int Base_ActionBar_TitleTextStyle = 2131034131;
			
			// aapt resource value: 2131034130
			public const int Base_ActionBarStyle = 2131034130;
			
			// aapt resource value: 2131034141
			public const int ButtonNameText = 2131034141;
			
			// aapt resource value: 2131034162
			public const int CenteredImageViewStyle = 2131034162;
			
			// aapt resource value: 2131034167
			public const int CrosBalanceButtonStyle = 2131034167;
			
			// aapt resource value: 2131034169
			public const int CrosBalanceSliderStyle = 2131034169;
			
			// aapt resource value: 2131034168
			public const int CrosBalanceTextViewStyle = 2131034168;
			
			// aapt resource value: 2131034144
			public const int Divider = 2131034144;
			
			// aapt resource value: 2131034118
			public const int EnumRadioButtonDividerStyle = 2131034118;
			
			// aapt resource value: 2131034117
			public const int EnumRadioButtonStyle = 2131034117;
			
			// aapt resource value: 2131034156
			public const int HelpDefaultTextStyle = 2131034156;
			
			// aapt resource value: 2131034157
			public const int HelpTitleTextStyle = 2131034157;
			
			// aapt resource value: 2131034159
			public const int IntroductionDescriptionTextStyle = 2131034159;
			
			// aapt resource value: 2131034126
			public const int IntroductionTheme = 2131034126;
			
			// aapt resource value: 2131034158
			public const int IntroductionTitleTextStyle = 2131034158;
			
			// aapt resource value: 2131034142
			public const int LongPressInstruction = 2131034142;
			
			// aapt resource value: 2131034119
			public const int ModalDialogStyle = 2131034119;
			
			// aapt resource value: 2131034152
			public const int PageIndicatorStyle = 2131034152;
			
			// aapt resource value: 2131034133
			public const int PairingWorkflow_ActionBarStyle = 2131034133;
			
			// aapt resource value: 2131034132
			public const int PairingWorkflowTheme = 2131034132;
			
			// aapt resource value: 2131034147
			public const int ProgramSelection_ActionBarStyle = 2131034147;
			
			// aapt resource value: 2131034146
			public const int ProgramSelectionTheme = 2131034146;
			
			// aapt resource value: 2131034166
			public const int ProgramViewSubheaderTextStyle = 2131034166;
			
			// aapt resource value: 2131034139
			public const int RadioGroupStyle = 2131034139;
			
			// aapt resource value: 2131034129
			public const int RemoteControl_ActionBar_TitleTextStyle = 2131034129;
			
			// aapt resource value: 2131034128
			public const int RemoteControl_ActionBarStyle = 2131034128;
			
			// aapt resource value: 2131034127
			public const int RemoteControlTheme = 2131034127;
			
			// aapt resource value: 2131034145
			public const int SectionDivider = 2131034145;
			
			// aapt resource value: 2131034135
			public const int Settings_ActionBarStyle = 2131034135;
			
			// aapt resource value: 2131034134
			public const int SettingsTheme = 2131034134;
			
			// aapt resource value: 2131034155
			public const int SideSelectionButton = 2131034155;
			
			// aapt resource value: 2131034154
			public const int SideSelectionControl = 2131034154;
			
			// aapt resource value: 2131034140
			public const int SpeedDialEditTextStyle = 2131034140;
			
			// aapt resource value: 2131034125
			public const int SplashScreenTheme = 2131034125;
			
			// aapt resource value: 2131034150
			public const int TableButtonStyle = 2131034150;
			
			// aapt resource value: 2131034149
			public const int TableFooterStyle = 2131034149;
			
			// aapt resource value: 2131034148
			public const int TableHeaderStyle = 2131034148;
			
			// aapt resource value: 2131034151
			public const int TableSwitchStyle = 2131034151;
			
			// aapt resource value: 2131034123
			public const int TextAppearance_TabPageIndicator = 2131034123;
			
			// aapt resource value: 2131034112
			public const int Theme_IAPTheme = 2131034112;
			
			// aapt resource value: 2131034120
			public const int Theme_PageIndicatorDefaults = 2131034120;
			
			// aapt resource value: 2131034160
			public const int TroubleshootingDefaultTextStyle = 2131034160;
			
			// aapt resource value: 2131034163
			public const int TroubleshootingImageViewStyle = 2131034163;
			
			// aapt resource value: 2131034161
			public const int TroubleshootingTitleTextStyle = 2131034161;
			
			// aapt resource value: 2131034173
			public const int UserConsentButtonStyle = 2131034173;
			
			// aapt resource value: 2131034172
			public const int UserConsentCheckboxStyle = 2131034172;
			
			// aapt resource value: 2131034170
			public const int UserConsentDescriptionTextStyle = 2131034170;
			
			// aapt resource value: 2131034171
			public const int UserConsentTitleTextStyle = 2131034171;
			
			// aapt resource value: 2131034153
			public const int VcRangeControlStyle = 2131034153;
			
			// aapt resource value: 2131034115
			public const int WalletFragmentDefaultButtonTextAppearance = 2131034115;
			
			// aapt resource value: 2131034114
			public const int WalletFragmentDefaultDetailsHeaderTextAppearance = 2131034114;
			
			// aapt resource value: 2131034113
			public const int WalletFragmentDefaultDetailsTextAppearance = 2131034113;
			
			// aapt resource value: 2131034116
			public const int WalletFragmentDefaultStyle = 2131034116;
			
			// aapt resource value: 2131034121
			public const int Widget = 2131034121;
			
			// aapt resource value: 2131034124
			public const int Widget_IconPageIndicator = 2131034124;
			
			// aapt resource value: 2131034122
			public const int Widget_TabPageIndicator = 2131034122;
			
			// aapt resource value: 2131034164
			public const int ZoomPositionButtonStyle = 2131034164;
			
			// aapt resource value: 2131034165
			public const int ZoomPositionButtonTopBottomStyle = 2131034165;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		/// <summary>
		///  This resource used to define the styleable XML type.
		/// </summary>
		public partial class Styleable {
			
			// aapt resource value: { 2130771968,2130771969,2130771970 }
			public static int[] AdsAttrs = new int[] {
					2130771968,
					2130771969,
					2130771970};
			
			// aapt resource value: 0
			public const int AdsAttrs_adSize = 0;
			
			// aapt resource value: 1
			public const int AdsAttrs_adSizes = 1;
			
			// aapt resource value: 2
			public const int AdsAttrs_adUnitId = 2;
			
			// aapt resource value: { 16842948,16842964,2130772030,2130772032,2130772034,2130772035,2130772036,2130772037,2130772038 }
			public static int[] CirclePageIndicator = new int[] {
					16842948,
					16842964,
					2130772030,
					2130772032,
					2130772034,
					2130772035,
					2130772036,
					2130772037,
					2130772038};
			
			// aapt resource value: 1
			public const int CirclePageIndicator_android_background = 1;
			
			// aapt resource value: 0
			public const int CirclePageIndicator_android_orientation = 0;
			
			// aapt resource value: 2
			public const int CirclePageIndicator_centered = 2;
			
			// aapt resource value: 4
			public const int CirclePageIndicator_fillColor = 4;
			
			// aapt resource value: 5
			public const int CirclePageIndicator_pageColor = 5;
			
			// aapt resource value: 6
			public const int CirclePageIndicator_radius = 6;
			
			// aapt resource value: 7
			public const int CirclePageIndicator_snap = 7;
			
			// aapt resource value: 8
			public const int CirclePageIndicator_strokeColor = 8;
			
			// aapt resource value: 3
			public const int CirclePageIndicator_strokeWidth = 3;
			
			// aapt resource value: { 2130772006,2130772007,2130772008 }
			public static int[] EnumRadioGroup = new int[] {
					2130772006,
					2130772007,
					2130772008};
			
			// aapt resource value: 0
			public const int EnumRadioGroup_buttonBackground = 0;
			
			// aapt resource value: 1
			public const int EnumRadioGroup_buttonTextColor = 1;
			
			// aapt resource value: 2
			public const int EnumRadioGroup_dividerColor = 2;
			
			// aapt resource value: { 16842964,2130772030,2130772031,2130772032,2130772033,2130772039,2130772040 }
			public static int[] LinePageIndicator = new int[] {
					16842964,
					2130772030,
					2130772031,
					2130772032,
					2130772033,
					2130772039,
					2130772040};
			
			// aapt resource value: 0
			public const int LinePageIndicator_android_background = 0;
			
			// aapt resource value: 1
			public const int LinePageIndicator_centered = 1;
			
			// aapt resource value: 6
			public const int LinePageIndicator_gapWidth = 6;
			
			// aapt resource value: 5
			public const int LinePageIndicator_lineWidth = 5;
			
			// aapt resource value: 2
			public const int LinePageIndicator_selectedColor = 2;
			
			// aapt resource value: 3
			public const int LinePageIndicator_strokeWidth = 3;
			
			// aapt resource value: 4
			public const int LinePageIndicator_unselectedColor = 4;
			
			// aapt resource value: { 2130771971,2130771972,2130771973 }
			public static int[] LoadingImageView = new int[] {
					2130771971,
					2130771972,
					2130771973};
			
			// aapt resource value: 2
			public const int LoadingImageView_circleCrop = 2;
			
			// aapt resource value: 1
			public const int LoadingImageView_imageAspectRatio = 1;
			
			// aapt resource value: 0
			public const int LoadingImageView_imageAspectRatioAdjust = 0;
			
			// aapt resource value: { 2130771974,2130771975,2130771976,2130771977,2130771978,2130771979,2130771980,2130771981,2130771982,2130771983,2130771984,2130771985,2130771986,2130771987,2130771988,2130771989 }
			public static int[] MapAttrs = new int[] {
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983,
					2130771984,
					2130771985,
					2130771986,
					2130771987,
					2130771988,
					2130771989};
			
			// aapt resource value: 1
			public const int MapAttrs_cameraBearing = 1;
			
			// aapt resource value: 2
			public const int MapAttrs_cameraTargetLat = 2;
			
			// aapt resource value: 3
			public const int MapAttrs_cameraTargetLng = 3;
			
			// aapt resource value: 4
			public const int MapAttrs_cameraTilt = 4;
			
			// aapt resource value: 5
			public const int MapAttrs_cameraZoom = 5;
			
			// aapt resource value: 6
			public const int MapAttrs_liteMode = 6;
			
			// aapt resource value: 0
			public const int MapAttrs_mapType = 0;
			
			// aapt resource value: 7
			public const int MapAttrs_uiCompass = 7;
			
			// aapt resource value: 15
			public const int MapAttrs_uiMapToolbar = 15;
			
			// aapt resource value: 8
			public const int MapAttrs_uiRotateGestures = 8;
			
			// aapt resource value: 9
			public const int MapAttrs_uiScrollGestures = 9;
			
			// aapt resource value: 10
			public const int MapAttrs_uiTiltGestures = 10;
			
			// aapt resource value: 11
			public const int MapAttrs_uiZoomControls = 11;
			
			// aapt resource value: 12
			public const int MapAttrs_uiZoomGestures = 12;
			
			// aapt resource value: 13
			public const int MapAttrs_useViewLifecycle = 13;
			
			// aapt resource value: 14
			public const int MapAttrs_zOrderOnTop = 14;
			
			// aapt resource value: { 2130772009,2130772010,2130772011,2130772012,2130772013,2130772014,2130772015,2130772016,2130772017,2130772018,2130772019 }
			public static int[] RangeControl = new int[] {
					2130772009,
					2130772010,
					2130772011,
					2130772012,
					2130772013,
					2130772014,
					2130772015,
					2130772016,
					2130772017,
					2130772018,
					2130772019};
			
			// aapt resource value: 6
			public const int RangeControl_alignment = 6;
			
			// aapt resource value: 3
			public const int RangeControl_center = 3;
			
			// aapt resource value: 9
			public const int RangeControl_centerItemDrawable = 9;
			
			// aapt resource value: 10
			public const int RangeControl_centerItemSelectedDrawable = 10;
			
			// aapt resource value: 5
			public const int RangeControl_interItemSpace = 5;
			
			// aapt resource value: 7
			public const int RangeControl_itemDrawable = 7;
			
			// aapt resource value: 4
			public const int RangeControl_itemHeight = 4;
			
			// aapt resource value: 8
			public const int RangeControl_itemSelectedDrawable = 8;
			
			// aapt resource value: 0
			public const int RangeControl_maximum = 0;
			
			// aapt resource value: 1
			public const int RangeControl_minimum = 1;
			
			// aapt resource value: 2
			public const int RangeControl_value = 2;
			
			// aapt resource value: { 2130772074 }
			public static int[] RemoteControlAdvancedModeSelectionButton = new int[] {
					2130772074};
			
			// aapt resource value: 0
			public const int RemoteControlAdvancedModeSelectionButton_remoteControlAdvancedMode = 0;
			
			// aapt resource value: { 2130772020,2130772021,2130772022,2130772023 }
			public static int[] SegmentedRadioGroup = new int[] {
					2130772020,
					2130772021,
					2130772022,
					2130772023};
			
			// aapt resource value: 0
			public const int SegmentedRadioGroup_selectedBackgroundColor = 0;
			
			// aapt resource value: 2
			public const int SegmentedRadioGroup_selectedDisabledBackgroundColor = 2;
			
			// aapt resource value: 1
			public const int SegmentedRadioGroup_unselectedBackgroundColor = 1;
			
			// aapt resource value: 3
			public const int SegmentedRadioGroup_unselectedDisabledBackgroundColor = 3;
			
			// aapt resource value: { 2130772075 }
			public static int[] SideSelectionButton = new int[] {
					2130772075};
			
			// aapt resource value: 0
			public const int SideSelectionButton_side = 0;
			
			// aapt resource value: { 2130772055,2130772056,2130772057,2130772058,2130772059,2130772060,2130772061,2130772062,2130772063,2130772064,2130772065,2130772066,2130772067,2130772068,2130772069,2130772070,2130772071,2130772072,2130772073 }
			public static int[] Slider = new int[] {
					2130772055,
					2130772056,
					2130772057,
					2130772058,
					2130772059,
					2130772060,
					2130772061,
					2130772062,
					2130772063,
					2130772064,
					2130772065,
					2130772066,
					2130772067,
					2130772068,
					2130772069,
					2130772070,
					2130772071,
					2130772072,
					2130772073};
			
			// aapt resource value: 5
			public const int Slider_barColor = 5;
			
			// aapt resource value: 8
			public const int Slider_barColorDisabled = 8;
			
			// aapt resource value: 11
			public const int Slider_barValue = 11;
			
			// aapt resource value: 4
			public const int Slider_barWeight = 4;
			
			// aapt resource value: 0
			public const int Slider_hideEdgeTicks = 0;
			
			// aapt resource value: 7
			public const int Slider_middleTickColor = 7;
			
			// aapt resource value: 10
			public const int Slider_middleTickColorDisabled = 10;
			
			// aapt resource value: 3
			public const int Slider_middleTickHeight = 3;
			
			// aapt resource value: 18
			public const int Slider_thumbColorDisabled = 18;
			
			// aapt resource value: 16
			public const int Slider_thumbColorNormal = 16;
			
			// aapt resource value: 17
			public const int Slider_thumbColorPressed = 17;
			
			// aapt resource value: 15
			public const int Slider_thumbImageDisabled = 15;
			
			// aapt resource value: 13
			public const int Slider_thumbImageNormal = 13;
			
			// aapt resource value: 14
			public const int Slider_thumbImagePressed = 14;
			
			// aapt resource value: 12
			public const int Slider_thumbRadius = 12;
			
			// aapt resource value: 6
			public const int Slider_tickColor = 6;
			
			// aapt resource value: 9
			public const int Slider_tickColorDisabled = 9;
			
			// aapt resource value: 1
			public const int Slider_tickHeight = 1;
			
			// aapt resource value: 2
			public const int Slider_tickWeight = 2;
			
			// aapt resource value: { 16842901,16842904,16842964,2130772031,2130772041,2130772042,2130772043,2130772044,2130772045,2130772046,2130772047,2130772048,2130772049,2130772050,2130772051 }
			public static int[] TitlePageIndicator = new int[] {
					16842901,
					16842904,
					16842964,
					2130772031,
					2130772041,
					2130772042,
					2130772043,
					2130772044,
					2130772045,
					2130772046,
					2130772047,
					2130772048,
					2130772049,
					2130772050,
					2130772051};
			
			// aapt resource value: 2
			public const int TitlePageIndicator_android_background = 2;
			
			// aapt resource value: 1
			public const int TitlePageIndicator_android_textColor = 1;
			
			// aapt resource value: 0
			public const int TitlePageIndicator_android_textSize = 0;
			
			// aapt resource value: 4
			public const int TitlePageIndicator_clipPadding = 4;
			
			// aapt resource value: 5
			public const int TitlePageIndicator_footerColor = 5;
			
			// aapt resource value: 8
			public const int TitlePageIndicator_footerIndicatorHeight = 8;
			
			// aapt resource value: 7
			public const int TitlePageIndicator_footerIndicatorStyle = 7;
			
			// aapt resource value: 9
			public const int TitlePageIndicator_footerIndicatorUnderlinePadding = 9;
			
			// aapt resource value: 6
			public const int TitlePageIndicator_footerLineHeight = 6;
			
			// aapt resource value: 10
			public const int TitlePageIndicator_footerPadding = 10;
			
			// aapt resource value: 11
			public const int TitlePageIndicator_linePosition = 11;
			
			// aapt resource value: 12
			public const int TitlePageIndicator_selectedBold = 12;
			
			// aapt resource value: 3
			public const int TitlePageIndicator_selectedColor = 3;
			
			// aapt resource value: 13
			public const int TitlePageIndicator_titlePadding = 13;
			
			// aapt resource value: 14
			public const int TitlePageIndicator_topPadding = 14;
			
			// aapt resource value: { 16842964,2130772031,2130772052,2130772053,2130772054 }
			public static int[] UnderlinePageIndicator = new int[] {
					16842964,
					2130772031,
					2130772052,
					2130772053,
					2130772054};
			
			// aapt resource value: 0
			public const int UnderlinePageIndicator_android_background = 0;
			
			// aapt resource value: 3
			public const int UnderlinePageIndicator_fadeDelay = 3;
			
			// aapt resource value: 4
			public const int UnderlinePageIndicator_fadeLength = 4;
			
			// aapt resource value: 2
			public const int UnderlinePageIndicator_fades = 2;
			
			// aapt resource value: 1
			public const int UnderlinePageIndicator_selectedColor = 1;
			
			// aapt resource value: { 2130772024,2130772025,2130772026,2130772027,2130772028,2130772029 }
			public static int[] ViewPagerIndicator = new int[] {
					2130772024,
					2130772025,
					2130772026,
					2130772027,
					2130772028,
					2130772029};
			
			// aapt resource value: 0
			public const int ViewPagerIndicator_vpiCirclePageIndicatorStyle = 0;
			
			// aapt resource value: 1
			public const int ViewPagerIndicator_vpiIconPageIndicatorStyle = 1;
			
			// aapt resource value: 2
			public const int ViewPagerIndicator_vpiLinePageIndicatorStyle = 2;
			
			// aapt resource value: 4
			public const int ViewPagerIndicator_vpiTabPageIndicatorStyle = 4;
			
			// aapt resource value: 3
			public const int ViewPagerIndicator_vpiTitlePageIndicatorStyle = 3;
			
			// aapt resource value: 5
			public const int ViewPagerIndicator_vpiUnderlinePageIndicatorStyle = 5;
			
			// aapt resource value: { 2130771990,2130771991,2130771992,2130771993 }
			public static int[] WalletFragmentOptions = new int[] {
					2130771990,
					2130771991,
					2130771992,
					2130771993};
			
			// aapt resource value: 0
			public const int WalletFragmentOptions_appTheme = 0;
			
			// aapt resource value: 1
			public const int WalletFragmentOptions_environment = 1;
			
			// aapt resource value: 3
			public const int WalletFragmentOptions_fragmentMode = 3;
			
			// aapt resource value: 2
			public const int WalletFragmentOptions_fragmentStyle = 2;
			
			// aapt resource value: { 2130771994,2130771995,2130771996,2130771997,2130771998,2130771999,2130772000,2130772001,2130772002,2130772003,2130772004 }
			public static int[] WalletFragmentStyle = new int[] {
					2130771994,
					2130771995,
					2130771996,
					2130771997,
					2130771998,
					2130771999,
					2130772000,
					2130772001,
					2130772002,
					2130772003,
					2130772004};
			
			// aapt resource value: 3
			public const int WalletFragmentStyle_buyButtonAppearance = 3;
			
			// aapt resource value: 0
			public const int WalletFragmentStyle_buyButtonHeight = 0;
			
			// aapt resource value: 2
			public const int WalletFragmentStyle_buyButtonText = 2;
			
			// aapt resource value: 1
			public const int WalletFragmentStyle_buyButtonWidth = 1;
			
			// aapt resource value: 6
			public const int WalletFragmentStyle_maskedWalletDetailsBackground = 6;
			
			// aapt resource value: 8
			public const int WalletFragmentStyle_maskedWalletDetailsButtonBackground = 8;
			
			// aapt resource value: 7
			public const int WalletFragmentStyle_maskedWalletDetailsButtonTextAppearance = 7;
			
			// aapt resource value: 5
			public const int WalletFragmentStyle_maskedWalletDetailsHeaderTextAppearance = 5;
			
			// aapt resource value: 10
			public const int WalletFragmentStyle_maskedWalletDetailsLogoImageType = 10;
			
			// aapt resource value: 9
			public const int WalletFragmentStyle_maskedWalletDetailsLogoTextColor = 9;
			
			// aapt resource value: 4
			public const int WalletFragmentStyle_maskedWalletDetailsTextAppearance = 4;
			
			// aapt resource value: { 2130772076 }
			public static int[] ZoomPositionButton = new int[] {
					2130772076};
			
			// aapt resource value: 0
			public const int ZoomPositionButton_zoomPosition = 0;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
