#pragma warning disable 1591

namespace JALDANIA.Mobile.Droid {
	
	
	/// <summary>
	///  Wrapper for the application resources.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::FacebookMonoDroid.Resource.String.library_name = global::JALDANIA.Mobile.Droid.Resource.String.library_name;
			global::Gcm.Client.Resource.String.library_name = global::JALDANIA.Mobile.Droid.Resource.String.library_name;
		}
		
		public class Animation {
			// aapt resource value: 0x7F040000
			public const int ActivityLaunchAnim = 2130968576;
			
			// aapt resource value: 0x7F040001
			public const int AnimateButtonDown = 2130968577;
			
			// aapt resource value: 0x7F040002
			public const int AnimateButtonUp = 2130968578;
			
			// aapt resource value: 0x7F040003
			public const int AnimateNewsItemDown = 2130968579;
			
			// aapt resource value: 0x7F040004
			public const int AnimateNewsItemUp = 2130968580;
			
			// aapt resource value: 0x7F040005
			public const int AnimateRefresh = 2130968581;
			
			// aapt resource value: 0x7F040006
			public const int AnimationIncomingMessage = 2130968582;
			
			// aapt resource value: 0x7F040007
			public const int AnimFlipInDate = 2130968583;
			
			// aapt resource value: 0x7F040008
			public const int AnimFlipInDatePrevious = 2130968584;
			
			// aapt resource value: 0x7F040009
			public const int AnimFlipOutDate = 2130968585;
			
			// aapt resource value: 0x7F04000A
			public const int AnimFlipOutDatePrevious = 2130968586;
			
			// aapt resource value: 0x7F04000B
			public const int AnimSendMessageConfirmation = 2130968587;
			
			// aapt resource value: 0x7F04000C
			public const int anim_fade_in = 2130968588;
			
			// aapt resource value: 0x7F04000D
			public const int flashmsg = 2130968589;
			
			// aapt resource value: 0x7F04000E
			public const int listview_item = 2130968590;
			
			// aapt resource value: 0x7F04000F
			public const int listview_item_back = 2130968591;
			
			// aapt resource value: 0x7F040010
			public const int push_left_in = 2130968592;
			
			// aapt resource value: 0x7F040011
			public const int push_left_out = 2130968593;
			
			// aapt resource value: 0x7F040012
			public const int push_right_in = 2130968594;
			
			// aapt resource value: 0x7F040013
			public const int push_right_out = 2130968595;
			
			// aapt resource value: 0x7F040014
			public const int slide_in_left = 2130968596;
			
			// aapt resource value: 0x7F040015
			public const int slide_in_right = 2130968597;
			
			// aapt resource value: 0x7F040016
			public const int slide_out_left = 2130968598;
			
			// aapt resource value: 0x7F040017
			public const int slide_out_right = 2130968599;
			
			static Animation() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}

		public class Attribute {
			
			// aapt resource value: 0x7F010001
			public const int cameraBearing = 2130771969;
			
			// aapt resource value: 0x7F010002
			public const int cameraTargetLat = 2130771970;
			
			// aapt resource value: 0x7F010003
			public const int cameraTargetLng = 2130771971;
			
			// aapt resource value: 0x7F010004
			public const int cameraTilt = 2130771972;
			
			// aapt resource value: 0x7F010005
			public const int cameraZoom = 2130771973;
			
			// aapt resource value: 0x7F010000
			public const int mapType = 2130771968;
			
			// aapt resource value: 0x7F010006
			public const int uiCompass = 2130771974;
			
			// aapt resource value: 0x7F010007
			public const int uiRotateGestures = 2130771975;
			
			// aapt resource value: 0x7F010008
			public const int uiScrollGestures = 2130771976;
			
			// aapt resource value: 0x7F010009
			public const int uiTiltGestures = 2130771977;
			
			// aapt resource value: 0x7F01000A
			public const int uiZoomControls = 2130771978;
			
			// aapt resource value: 0x7F01000B
			public const int uiZoomGestures = 2130771979;
			
			// aapt resource value: 0x7F01000C
			public const int useViewLifecycle = 2130771980;
			
			// aapt resource value: 0x7F01000D
			public const int zOrderOnTop = 2130771981;
			
			static Attribute() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}

		public class Boolean {
			// aapt resource value: 0x7F070000
			public const int ga_autoActivityTracking = 2131165184;
			
			// aapt resource value: 0x7F070002
			public const int ga_dryRun = 2131165186;
			
			// aapt resource value: 0x7F070001
			public const int ga_reportUncaughtExceptions = 2131165185;
			
			// aapt resource value: 0x7F070003
			public const int portrait_only = 2131165187;
			
			static Boolean() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}

		public class Color {
			// aapt resource value: 0x7F050010
			public const int action_bar_end_background = 2131034128;
			
			// aapt resource value: 0x7F05000F
			public const int action_bar_start_background = 2131034127;
			
			// aapt resource value: 0x7F050012
			public const int action_bar_subtitle = 2131034130;
			
			// aapt resource value: 0x7F05000D
			public const int action_tab_background = 2131034125;
			
			// aapt resource value: 0x7F05000C
			public const int action_tab_text = 2131034124;
			
			// aapt resource value: 0x7F05000A
			public const int actionbar_background = 2131034122;
			
			// aapt resource value: 0x7F05000E
			public const int background_color = 2131034126;
			
			// aapt resource value: 0x7F050011
			public const int background_table_row = 2131034129;
			
			// aapt resource value: 0x7F050009
			public const int common_action_bar_splitter = 2131034121;
			
			// aapt resource value: 0x7F050000
			public const int common_signin_btn_dark_text_default = 2131034112;
			
			// aapt resource value: 0x7F050002
			public const int common_signin_btn_dark_text_disabled = 2131034114;
			
			// aapt resource value: 0x7F050003
			public const int common_signin_btn_dark_text_focused = 2131034115;
			
			// aapt resource value: 0x7F050001
			public const int common_signin_btn_dark_text_pressed = 2131034113;
			
			// aapt resource value: 0x7F050008
			public const int common_signin_btn_default_background = 2131034120;
			
			// aapt resource value: 0x7F050004
			public const int common_signin_btn_light_text_default = 2131034116;
			
			// aapt resource value: 0x7F050006
			public const int common_signin_btn_light_text_disabled = 2131034118;
			
			// aapt resource value: 0x7F050007
			public const int common_signin_btn_light_text_focused = 2131034119;
			
			// aapt resource value: 0x7F050005
			public const int common_signin_btn_light_text_pressed = 2131034117;
			
			// aapt resource value: 0x7F050013
			public const int common_signin_btn_text_dark = 2131034131;
			
			// aapt resource value: 0x7F050014
			public const int common_signin_btn_text_light = 2131034132;
			
			// aapt resource value: 0x7F05000B
			public const int list_view_text = 2131034123;
			
			static Color() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Drawable {
			// aapt resource value: 0x7F020000
			public const int app_icon = 2130837504;
			
			// aapt resource value: 0x7F020001
			public const int back = 2130837505;
			
			// aapt resource value: 0x7F020002
			public const int Background_floorplan_exhibitor_profile = 2130837506;
			
			// aapt resource value: 0x7F020003
			public const int background_gradient_hearder = 2130837507;
			
			// aapt resource value: 0x7F020004
			public const int background_gradient_home = 2130837508;
			
			// aapt resource value: 0x7F020005
			public const int background_with_logo = 2130837509;
			
			// aapt resource value: 0x7F020006
			public const int button_abstracts = 2130837510;
			
			// aapt resource value: 0x7F020007
			public const int button_chat = 2130837511;
			
			// aapt resource value: 0x7F020008
			public const int button_event = 2130837512;
			
			// aapt resource value: 0x7F020009
			public const int button_exhibitors = 2130837513;
			
			// aapt resource value: 0x7F02000A
			public const int button_map = 2130837514;
			
			// aapt resource value: 0x7F02000B
			public const int button_melbourne = 2130837515;
			
			// aapt resource value: 0x7F02000C
			public const int button_my_itinerary = 2130837516;
			
			// aapt resource value: 0x7F02000D
			public const int button_roadmap = 2130837517;
			
			// aapt resource value: 0x7F02000E
			public const int button_send = 2130837518;
			
			// aapt resource value: 0x7F02000F
			public const int button_send_message_background = 2130837519;
			
			// aapt resource value: 0x7F020010
			public const int button_send_pressed_bckg = 2130837520;
			
			// aapt resource value: 0x7F020011
			public const int button_session = 2130837521;
			
			// aapt resource value: 0x7F020012
			public const int button_shape_layout = 2130837522;
			
			// aapt resource value: 0x7F020013
			public const int button_shape_layout2 = 2130837523;
			
			// aapt resource value: 0x7F020014
			public const int button_shape_layout3 = 2130837524;
			
			// aapt resource value: 0x7F020015
			public const int button_shape_layout_pressed = 2130837525;
			
			// aapt resource value: 0x7F020016
			public const int ButtonSelector2 = 2130837526;
			
			// aapt resource value: 0x7F020017
			public const int common_signin_btn_icon_dark = 2130837527;
			
			// aapt resource value: 0x7F020018
			public const int common_signin_btn_icon_disabled_dark = 2130837528;
			
			// aapt resource value: 0x7F020019
			public const int common_signin_btn_icon_disabled_focus_dark = 2130837529;
			
			// aapt resource value: 0x7F02001A
			public const int common_signin_btn_icon_disabled_focus_light = 2130837530;
			
			// aapt resource value: 0x7F02001B
			public const int common_signin_btn_icon_disabled_light = 2130837531;
			
			// aapt resource value: 0x7F02001C
			public const int common_signin_btn_icon_focus_dark = 2130837532;
			
			// aapt resource value: 0x7F02001D
			public const int common_signin_btn_icon_focus_light = 2130837533;
			
			// aapt resource value: 0x7F02001E
			public const int common_signin_btn_icon_light = 2130837534;
			
			// aapt resource value: 0x7F02001F
			public const int common_signin_btn_icon_normal_dark = 2130837535;
			
			// aapt resource value: 0x7F020020
			public const int common_signin_btn_icon_normal_light = 2130837536;
			
			// aapt resource value: 0x7F020021
			public const int common_signin_btn_icon_pressed_dark = 2130837537;
			
			// aapt resource value: 0x7F020022
			public const int common_signin_btn_icon_pressed_light = 2130837538;
			
			// aapt resource value: 0x7F020023
			public const int common_signin_btn_text_dark = 2130837539;
			
			// aapt resource value: 0x7F020024
			public const int common_signin_btn_text_disabled_dark = 2130837540;
			
			// aapt resource value: 0x7F020025
			public const int common_signin_btn_text_disabled_focus_dark = 2130837541;
			
			// aapt resource value: 0x7F020026
			public const int common_signin_btn_text_disabled_focus_light = 2130837542;
			
			// aapt resource value: 0x7F020027
			public const int common_signin_btn_text_disabled_light = 2130837543;
			
			// aapt resource value: 0x7F020028
			public const int common_signin_btn_text_focus_dark = 2130837544;
			
			// aapt resource value: 0x7F020029
			public const int common_signin_btn_text_focus_light = 2130837545;
			
			// aapt resource value: 0x7F02002A
			public const int common_signin_btn_text_light = 2130837546;
			
			// aapt resource value: 0x7F02002B
			public const int common_signin_btn_text_normal_dark = 2130837547;
			
			// aapt resource value: 0x7F02002C
			public const int common_signin_btn_text_normal_light = 2130837548;
			
			// aapt resource value: 0x7F02002D
			public const int common_signin_btn_text_pressed_dark = 2130837549;
			
			// aapt resource value: 0x7F02002E
			public const int common_signin_btn_text_pressed_light = 2130837550;
			
			// aapt resource value: 0x7F02002F
			public const int DefaultButtonSelector = 2130837551;
			
			// aapt resource value: 0x7F020030
			public const int dialog_background_shape = 2130837552;
			
			// aapt resource value: 0x7F020031
			public const int dialog_button_shape_layout = 2130837553;
			
			// aapt resource value: 0x7F020032
			public const int dialog_description_background = 2130837554;
			
			// aapt resource value: 0x7F020033
			public const int edit_text_layout = 2130837555;
			
			// aapt resource value: 0x7F020034
			public const int ExpandableListSelector = 2130837556;
			
			// aapt resource value: 0x7F020070
			public const int focused = 2130837616;
			
			// aapt resource value: 0x7F020035
			public const int GenericAppBackground = 2130837557;
			
			// aapt resource value: 0x7F020036
			public const int ic_delivered = 2130837558;
			
			// aapt resource value: 0x7F020037
			public const int ic_drawer = 2130837559;
			
			// aapt resource value: 0x7F020038
			public const int ic_launcher = 2130837560;
			
			// aapt resource value: 0x7F020039
			public const int ic_logout = 2130837561;
			
			// aapt resource value: 0x7F02003A
			public const int ic_plusone_medium_off_client = 2130837562;
			
			// aapt resource value: 0x7F02003B
			public const int ic_plusone_small_off_client = 2130837563;
			
			// aapt resource value: 0x7F02003C
			public const int ic_plusone_standard_off_client = 2130837564;
			
			// aapt resource value: 0x7F02003D
			public const int ic_plusone_tall_off_client = 2130837565;
			
			// aapt resource value: 0x7F02003E
			public const int ic_send = 2130837566;
			
			// aapt resource value: 0x7F02003F
			public const int icon_abstract = 2130837567;
			
			// aapt resource value: 0x7F020040
			public const int icon_bookmarked = 2130837568;
			
			// aapt resource value: 0x7F020041
			public const int icon_bookmarked_satellite = 2130837569;
			
			// aapt resource value: 0x7F020042
			public const int icon_chair = 2130837570;
			
			// aapt resource value: 0x7F020043
			public const int icon_facebook = 2130837571;
			
			// aapt resource value: 0x7F020044
			public const int icon_go = 2130837572;
			
			// aapt resource value: 0x7F020045
			public const int icon_info = 2130837573;
			
			// aapt resource value: 0x7F020046
			public const int icon_map = 2130837574;
			
			// aapt resource value: 0x7F020047
			public const int icon_not_bookmarked = 2130837575;
			
			// aapt resource value: 0x7F020048
			public const int icon_not_bookmarked_satellite = 2130837576;
			
			// aapt resource value: 0x7F020049
			public const int icon_plan = 2130837577;
			
			// aapt resource value: 0x7F02004A
			public const int icon_previous = 2130837578;
			
			// aapt resource value: 0x7F02004B
			public const int icon_reload = 2130837579;
			
			// aapt resource value: 0x7F02004C
			public const int icon_search = 2130837580;
			
			// aapt resource value: 0x7F02004D
			public const int icon_share = 2130837581;
			
			// aapt resource value: 0x7F02004E
			public const int icon_speaker = 2130837582;
			
			// aapt resource value: 0x7F02004F
			public const int icon_synch = 2130837583;
			
			// aapt resource value: 0x7F020050
			public const int icon_up = 2130837584;
			
			// aapt resource value: 0x7F020051
			public const int ItemXmppReceivedMessageBackgroup = 2130837585;
			
			// aapt resource value: 0x7F020052
			public const int ItemXmppSendMessage = 2130837586;
			
			// aapt resource value: 0x7F020053
			public const int list_item_news_shape = 2130837587;
			
			// aapt resource value: 0x7F020054
			public const int list_view_divider_news = 2130837588;
			
			// aapt resource value: 0x7F020055
			public const int list_view_divider_white = 2130837589;
			
			// aapt resource value: 0x7F020056
			public const int ListSelector = 2130837590;
			
			// aapt resource value: 0x7F020057
			public const int ListViewDivider = 2130837591;
			
			// aapt resource value: 0x7F020058
			public const int ListViewDividerShadow = 2130837592;
			
			// aapt resource value: 0x7F020059
			public const int loading_bottom = 2130837593;
			
			// aapt resource value: 0x7F02005A
			public const int loading_page_up = 2130837594;
			
			// aapt resource value: 0x7F02005B
			public const int loading_top = 2130837595;
			
			// aapt resource value: 0x7F02005C
			public const int logo_ias = 2130837596;
			
			// aapt resource value: 0x7F02005D
			public const int logo_news = 2130837597;
			
			// aapt resource value: 0x7F02005E
			public const int minus = 2130837598;
			
			// aapt resource value: 0x7F02005F
			public const int network_divider = 2130837599;
			
			// aapt resource value: 0x7F020060
			public const int NewsHeaderBottomLine = 2130837600;
			
			// aapt resource value: 0x7F020061
			public const int NewsHeaderLayoutShape = 2130837601;
			
			// aapt resource value: 0x7F020062
			public const int next = 2130837602;
			
			// aapt resource value: 0x7F020063
			public const int pin = 2130837603;
			
			// aapt resource value: 0x7F020064
			public const int plus = 2130837604;
			
			// aapt resource value: 0x7F020065
			public const int PresentationHeaderBackground = 2130837605;
			
			// aapt resource value: 0x7F020066
			public const int progress_bar = 2130837606;
			
			// aapt resource value: 0x7F020067
			public const int progressbar2 = 2130837607;
			
			// aapt resource value: 0x7F02006F
			public const int selected = 2130837615;
			
			// aapt resource value: 0x7F020068
			public const int splash_background = 2130837608;
			
			// aapt resource value: 0x7F020069
			public const int sponsor_logo = 2130837609;
			
			// aapt resource value: 0x7F02006A
			public const int tab_text_selector = 2130837610;
			
			// aapt resource value: 0x7F02006B
			public const int tab_view_pressed_background = 2130837611;
			
			// aapt resource value: 0x7F02006C
			public const int tab_view_selector = 2130837612;
			
			// aapt resource value: 0x7F02006D
			public const int tab_view_unpressed_background = 2130837613;
			
			// aapt resource value: 0x7F02006E
			public const int XmppMessageItemBackground = 2130837614;
			
			// aapt resource value: 0x7F020071
			public const int action_search = 2130837617;
			
			// aapt resource value: 0x7F020072
			public const int expand = 2130837618;
			
			// aapt resource value: 0x7F020073
			public const int expanded = 2130837619;
			
			// aapt resource value: 0x7F020074
			public const int ic_search = 2130837620;
			
			// aapt resource value: 0x7F020075
			public const int ic_user = 2130837621;
			
			// aapt resource value: 0x7F020076
			public const int icon = 2130837622;
			
			// aapt resource value: 0x7F020077
			public const int icon_demo = 2130837623;
			
			static Drawable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7F0B0076
			public const int AbstractBody = 2131427446;
			
			// aapt resource value: 0x7F0B0078
			public const int AbstractDetailAuthors = 2131427448;
			
			// aapt resource value: 0x7F0B007A
			public const int AbstractDetailButtonSession = 2131427450;
			
			// aapt resource value: 0x7F0B0079
			public const int AbstractDetailInstitutions = 2131427449;
			
			// aapt resource value: 0x7F0B0008
			public const int AbstractListHeaderTableLayout = 2131427336;
			
			// aapt resource value: 0x7F0B0007
			public const int AbstractPresenter = 2131427335;
			
			// aapt resource value: 0x7F0B0006
			public const int AbstractTitle = 2131427334;
			
			// aapt resource value: 0x7F0B0036
			public const int ExibitorProfile = 2131427382;
			
			// aapt resource value: 0x7F0B0097
			public const int ExibitorProfileFloorPlan = 2131427479;
			
			// aapt resource value: 0x7F0B0038
			public const int GVExhibitorDetail = 2131427384;
			
			// aapt resource value: 0x7F0B0037
			public const int GVExibitorProfileDescription = 2131427383;
			
			// aapt resource value: 0x7F0B0039
			public const int GVExibitorProfileFloorPlan = 2131427385;
			
			// aapt resource value: 0x7F0B003F
			public const int GVSessionViewFlipper = 2131427391;
			
			// aapt resource value: 0x7F0B0041
			public const int HomeScreenLayoutAnim = 2131427393;
			
			// aapt resource value: 0x7F0B005A
			public const int IsReadItem = 2131427418;
			
			// aapt resource value: 0x7F0B0067
			public const int LoadingScreenLayout = 2131427431;
			
			// aapt resource value: 0x7F0B008F
			public const int SessionChair = 2131427471;
			
			// aapt resource value: 0x7F0B0090
			public const int SessionDescriptionButton = 2131427472;
			
			// aapt resource value: 0x7F0B008E
			public const int SessionSubtitle = 2131427470;
			
			// aapt resource value: 0x7F0B008D
			public const int TitleSession = 2131427469;
			
			// aapt resource value: 0x7F0B000A
			public const int abstractListFragment = 2131427338;
			
			// aapt resource value: 0x7F0B0009
			public const int abstractListLinearLayout = 2131427337;
			
			// aapt resource value: 0x7F0B0099
			public const int autoCompleteTextViewXmppMsg = 2131427481;
			
			// aapt resource value: 0x7F0B0086
			public const int buttonBookmarkSattelite = 2131427462;
			
			// aapt resource value: 0x7F0B0014
			public const int buttonCancel = 2131427348;
			
			// aapt resource value: 0x7F0B003D
			public const int buttonGVSessionNextDay = 2131427389;
			
			// aapt resource value: 0x7F0B003C
			public const int buttonGVSessionPreviousDay = 2131427388;
			
			// aapt resource value: 0x7F0B008A
			public const int buttonGlobalSearch = 2131427466;
			
			// aapt resource value: 0x7F0B0015
			public const int buttonLogIn = 2131427349;
			
			// aapt resource value: 0x7F0B007C
			public const int buttonNextDay = 2131427452;
			
			// aapt resource value: 0x7F0B0087
			public const int buttonNextSatellite = 2131427463;
			
			// aapt resource value: 0x7F0B007B
			public const int buttonPreviousDay = 2131427451;
			
			// aapt resource value: 0x7F0B0088
			public const int buttonPreviousSatellite = 2131427464;
			
			// aapt resource value: 0x7F0B0091
			public const int buttonRoomSession = 2131427473;
			
			// aapt resource value: 0x7F0B0021
			public const int buttonViewEventWebsite = 2131427361;
			
			// aapt resource value: 0x7F0B009A
			public const int buttonXmppSend = 2131427482;
			
			// aapt resource value: 0x7F0B000C
			public const int contactListView = 2131427340;
			
			// aapt resource value: 0x7F0B0094
			public const int descriptionWebView = 2131427476;
			
			// aapt resource value: 0x7F0B0040
			public const int drawer_layout = 2131427392;
			
			// aapt resource value: 0x7F0B0089
			public const int editTextInputGlobalSearch = 2131427465;
			
			// aapt resource value: 0x7F0B0011
			public const int editTextPassword = 2131427345;
			
			// aapt resource value: 0x7F0B0010
			public const int editTextUsername = 2131427344;
			
			// aapt resource value: 0x7F0B0022
			public const int eventDetailFragment = 2131427362;
			
			// aapt resource value: 0x7F0B0023
			public const int eventListFragment = 2131427363;
			
			// aapt resource value: 0x7F0B0024
			public const int exhibitorListFragment = 2131427364;
			
			// aapt resource value: 0x7F0B0025
			public const int expandableListView = 2131427365;
			
			// aapt resource value: 0x7F0B0026
			public const int frameLayout1 = 2131427366;
			
			// aapt resource value: 0x7F0B002C
			public const int frameLayoutItemPeople = 2131427372;
			
			// aapt resource value: 0x7F0B0035
			public const int globalVillageFragementLayout = 2131427381;
			
			// aapt resource value: 0x7F0B003B
			public const int gvSessionEventDate = 2131427387;
			
			// aapt resource value: 0x7F0B0043
			public const int homeButtonLinearLayout = 2131427395;
			
			// aapt resource value: 0x7F0B0000
			public const int hybrid = 2131427328;
			
			// aapt resource value: 0x7F0B0034
			public const int iconGeneralInfo = 2131427380;
			
			// aapt resource value: 0x7F0B0046
			public const int imageButtonAbstract = 2131427398;
			
			// aapt resource value: 0x7F0B004C
			public const int imageButtonAffiliatedEvent = 2131427404;
			
			// aapt resource value: 0x7F0B0047
			public const int imageButtonExhibition = 2131427399;
			
			// aapt resource value: 0x7F0B004B
			public const int imageButtonItinirerary = 2131427403;
			
			// aapt resource value: 0x7F0B004A
			public const int imageButtonMap = 2131427402;
			
			// aapt resource value: 0x7F0B004D
			public const int imageButtonMelbourneEvent = 2131427405;
			
			// aapt resource value: 0x7F0B0048
			public const int imageButtonRoadmap = 2131427400;
			
			// aapt resource value: 0x7F0B0045
			public const int imageButtonSession = 2131427397;
			
			// aapt resource value: 0x7F0B004F
			public const int imageButtonSponsorCenter = 2131427407;
			
			// aapt resource value: 0x7F0B0095
			public const int imageView1 = 2131427477;
			
			// aapt resource value: 0x7F0B0096
			public const int imageView2 = 2131427478;
			
			// aapt resource value: 0x7F0B000B
			public const int imageViewBook = 2131427339;
			
			// aapt resource value: 0x7F0B002B
			public const int imageViewGroupLayout = 2131427371;
			
			// aapt resource value: 0x7F0B0068
			public const int imageViewLoadingUp = 2131427432;
			
			// aapt resource value: 0x7F0B005B
			public const int itemNewsTitle = 2131427419;
			
			// aapt resource value: 0x7F0B0051
			public const int itineraryListFragment = 2131427409;
			
			// aapt resource value: 0x7F0B005C
			public const int layoutItemXmppMsg = 2131427420;
			
			// aapt resource value: 0x7F0B0050
			public const int left_drawer = 2131427408;
			
			// aapt resource value: 0x7F0B0013
			public const int linearLayout1 = 2131427347;
			
			// aapt resource value: 0x7F0B0017
			public const int linearLayout2 = 2131427351;
			
			// aapt resource value: 0x7F0B0019
			public const int linearLayout3 = 2131427353;
			
			// aapt resource value: 0x7F0B001B
			public const int linearLayout4 = 2131427355;
			
			// aapt resource value: 0x7F0B001D
			public const int linearLayout5 = 2131427357;
			
			// aapt resource value: 0x7F0B0077
			public const int linearLayoutFooter = 2131427447;
			
			// aapt resource value: 0x7F0B003A
			public const int linearLayoutGVSession = 2131427386;
			
			// aapt resource value: 0x7F0B0005
			public const int linearLayoutHeader = 2131427333;
			
			// aapt resource value: 0x7F0B002D
			public const int linearLayoutItemPeople = 2131427373;
			
			// aapt resource value: 0x7F0B0061
			public const int linearLayoutMsgBack = 2131427425;
			
			// aapt resource value: 0x7F0B0054
			public const int linearLayoutPresence = 2131427412;
			
			// aapt resource value: 0x7F0B003E
			public const int listExpandableGVSessionList = 2131427390;
			
			// aapt resource value: 0x7F0B0031
			public const int listView = 2131427377;
			
			// aapt resource value: 0x7F0B0073
			public const int listViewLinkPeopleChair = 2131427443;
			
			// aapt resource value: 0x7F0B0075
			public const int listViewLinkPeopleSpeaker = 2131427445;
			
			// aapt resource value: 0x7F0B008C
			public const int listViewProgrammeSchedule = 2131427468;
			
			// aapt resource value: 0x7F0B0098
			public const int listViewXmppMsg = 2131427480;
			
			// aapt resource value: 0x7F0B0085
			public const int mainSatteliteLayout = 2131427461;
			
			// aapt resource value: 0x7F0B009E
			public const int menu_bookmark = 2131427486;
			
			// aapt resource value: 0x7F0B00A2
			public const int menu_logout = 2131427490;
			
			// aapt resource value: 0x7F0B009D
			public const int menu_search = 2131427485;
			
			// aapt resource value: 0x7F0B009B
			public const int menu_search_abtract = 2131427483;
			
			// aapt resource value: 0x7F0B009C
			public const int menu_search_exhibitor = 2131427484;
			
			// aapt resource value: 0x7F0B00A1
			public const int menu_share = 2131427489;
			
			// aapt resource value: 0x7F0B006B
			public const int networkListFragment = 2131427435;
			
			// aapt resource value: 0x7F0B006F
			public const int newsDialogButton = 2131427439;
			
			// aapt resource value: 0x7F0B006D
			public const int newsDialogContent = 2131427437;
			
			// aapt resource value: 0x7F0B006E
			public const int newsLine = 2131427438;
			
			// aapt resource value: 0x7F0B0042
			public const int newsList = 2131427394;
			
			// aapt resource value: 0x7F0B0070
			public const int newsListView = 2131427440;
			
			// aapt resource value: 0x7F0B0001
			public const int none = 2131427329;
			
			// aapt resource value: 0x7F0B0002
			public const int normal = 2131427330;
			
			// aapt resource value: 0x7F0B0071
			public const int peopleLinkDetailLayout = 2131427441;
			
			// aapt resource value: 0x7F0B006A
			public const int progressBarLoading = 2131427434;
			
			// aapt resource value: 0x7F0B0016
			public const int progressBarLogIn = 2131427350;
			
			// aapt resource value: 0x7F0B00A0
			public const int reload = 2131427488;
			
			// aapt resource value: 0x7F0B0083
			public const int roadmapListFragment = 2131427459;
			
			// aapt resource value: 0x7F0B0003
			public const int satellite = 2131427331;
			
			// aapt resource value: 0x7F0B0084
			public const int satteliteImageView = 2131427460;
			
			// aapt resource value: 0x7F0B006C
			public const int scrollnews = 2131427436;
			
			// aapt resource value: 0x7F0B009F
			public const int search = 2131427487;
			
			// aapt resource value: 0x7F0B008B
			public const int searchListFragment = 2131427467;
			
			// aapt resource value: 0x7F0B0093
			public const int sessionDetailFragment = 2131427475;
			
			// aapt resource value: 0x7F0B0082
			public const int sessionListFragment = 2131427458;
			
			// aapt resource value: 0x7F0B0044
			public const int tableRowFirstButtonRow = 2131427396;
			
			// aapt resource value: 0x7F0B004E
			public const int tableRowFourthButtonRow = 2131427406;
			
			// aapt resource value: 0x7F0B0049
			public const int tableRowSecondButtonRow = 2131427401;
			
			// aapt resource value: 0x7F0B0004
			public const int terrain = 2131427332;
			
			// aapt resource value: 0x7F0B000F
			public const int textView1 = 2131427343;
			
			// aapt resource value: 0x7F0B007E
			public const int textView19 = 2131427454;
			
			// aapt resource value: 0x7F0B000E
			public const int textView2 = 2131427342;
			
			// aapt resource value: 0x7F0B007F
			public const int textView20 = 2131427455;
			
			// aapt resource value: 0x7F0B0080
			public const int textView21 = 2131427456;
			
			// aapt resource value: 0x7F0B0081
			public const int textView22 = 2131427457;
			
			// aapt resource value: 0x7F0B0028
			public const int textViewAbstractChildInfo = 2131427368;
			
			// aapt resource value: 0x7F0B0027
			public const int textViewAbstractChildTitle = 2131427367;
			
			// aapt resource value: 0x7F0B005D
			public const int textViewAuthor = 2131427421;
			
			// aapt resource value: 0x7F0B0056
			public const int textViewCity = 2131427414;
			
			// aapt resource value: 0x7F0B000D
			public const int textViewDialogDescriptionSession = 2131427341;
			
			// aapt resource value: 0x7F0B001C
			public const int textViewEventAudience = 2131427356;
			
			// aapt resource value: 0x7F0B0020
			public const int textViewEventDescription = 2131427360;
			
			// aapt resource value: 0x7F0B0058
			public const int textViewEventFirstDay = 2131427416;
			
			// aapt resource value: 0x7F0B001E
			public const int textViewEventLocation = 2131427358;
			
			// aapt resource value: 0x7F0B001A
			public const int textViewEventOrganizer = 2131427354;
			
			// aapt resource value: 0x7F0B001F
			public const int textViewEventSchedule = 2131427359;
			
			// aapt resource value: 0x7F0B0059
			public const int textViewEventTitle = 2131427417;
			
			// aapt resource value: 0x7F0B0018
			public const int textViewEventType = 2131427352;
			
			// aapt resource value: 0x7F0B0060
			public const int textViewExhibitorChildBoothNumber = 2131427424;
			
			// aapt resource value: 0x7F0B005F
			public const int textViewExhibitorChildTitle = 2131427423;
			
			// aapt resource value: 0x7F0B0012
			public const int textViewFeedBack = 2131427346;
			
			// aapt resource value: 0x7F0B0052
			public const int textViewItemAbstractDetail = 2131427410;
			
			// aapt resource value: 0x7F0B0053
			public const int textViewItemAbstractTitle = 2131427411;
			
			// aapt resource value: 0x7F0B0064
			public const int textViewItemPresentationAuthors = 2131427428;
			
			// aapt resource value: 0x7F0B0062
			public const int textViewItemPresentationTimeSlot = 2131427426;
			
			// aapt resource value: 0x7F0B0063
			public const int textViewItemPresentationTitle = 2131427427;
			
			// aapt resource value: 0x7F0B0072
			public const int textViewLinkPeopleChaired = 2131427442;
			
			// aapt resource value: 0x7F0B0074
			public const int textViewLinkPeopleSpeaker = 2131427444;
			
			// aapt resource value: 0x7F0B0069
			public const int textViewLoading = 2131427433;
			
			// aapt resource value: 0x7F0B0055
			public const int textViewName = 2131427413;
			
			// aapt resource value: 0x7F0B002E
			public const int textViewPeopleChildItem = 2131427374;
			
			// aapt resource value: 0x7F0B002F
			public const int textViewSessionChildInfo = 2131427375;
			
			// aapt resource value: 0x7F0B0030
			public const int textViewSessionChildTitle = 2131427376;
			
			// aapt resource value: 0x7F0B002A
			public const int textViewSessionGroup = 2131427370;
			
			// aapt resource value: 0x7F0B0065
			public const int textViewSpeakerName = 2131427429;
			
			// aapt resource value: 0x7F0B0066
			public const int textViewSpeakerTitle = 2131427430;
			
			// aapt resource value: 0x7F0B0057
			public const int textViewStatus = 2131427415;
			
			// aapt resource value: 0x7F0B0092
			public const int textViewTitlePresentationSession = 2131427474;
			
			// aapt resource value: 0x7F0B005E
			public const int textViewXmppMsg = 2131427422;
			
			// aapt resource value: 0x7F0B0033
			public const int titleGeneralInfo = 2131427379;
			
			// aapt resource value: 0x7F0B007D
			public const int viewFlipper1 = 2131427453;
			
			// aapt resource value: 0x7F0B0029
			public const int webViewAbstractBody = 2131427369;
			
			// aapt resource value: 0x7F0B0032
			public const int webViewGeneralInfo = 2131427378;
			
			// aapt resource value: 0x7F0B00A3
			public const int Goleft = 2131427491;
			
			// aapt resource value: 0x7F0B00A4
			public const int Goright = 2131427492;
			
			// aapt resource value: 0x7F0B00A5
			public const int InfosList = 2131427493;
			
			// aapt resource value: 0x7F0B00A6
			public const int ListLabImportantPassWord = 2131427494;
			
			// aapt resource value: 0x7F0B00A7
			public const int PeopleChaired = 2131427495;
			
			// aapt resource value: 0x7F0B00A8
			public const int PeoplePresented = 2131427496;
			
			// aapt resource value: 0x7F0B00A9
			public const int Search = 2131427497;
			
			// aapt resource value: 0x7F0B00AA
			public const int Text1 = 2131427498;
			
			// aapt resource value: 0x7F0B00AB
			public const int Text2 = 2131427499;
			
			// aapt resource value: 0x7F0B00AC
			public const int TxtPresenter = 2131427500;
			
			// aapt resource value: 0x7F0B00AD
			public const int TxtScheduleTitle = 2131427501;
			
			// aapt resource value: 0x7F0B00AE
			public const int TxtTime = 2131427502;
			
			// aapt resource value: 0x7F0B00AF
			public const int abstDetailExpandableList = 2131427503;
			
			// aapt resource value: 0x7F0B00B0
			public const int chat_SendButton = 2131427504;
			
			// aapt resource value: 0x7F0B00B1
			public const int chat_Text = 2131427505;
			
			// aapt resource value: 0x7F0B00B2
			public const int discussionWV = 2131427506;
			
			// aapt resource value: 0x7F0B00B3
			public const int flFrame = 2131427507;
			
			// aapt resource value: 0x7F0B00B4
			public const int flipper = 2131427508;
			
			// aapt resource value: 0x7F0B00B5
			public const int fragmentProgrammeList = 2131427509;
			
			// aapt resource value: 0x7F0B00B6
			public const int htab_tabs = 2131427510;
			
			// aapt resource value: 0x7F0B00B7
			public const int indicatorExpand = 2131427511;
			
			// aapt resource value: 0x7F0B00B8
			public const int itemChairedListView = 2131427512;
			
			// aapt resource value: 0x7F0B00B9
			public const int itemListNews = 2131427513;
			
			// aapt resource value: 0x7F0B00BA
			public const int itemPresentedListView = 2131427514;
			
			// aapt resource value: 0x7F0B00BB
			public const int label = 2131427515;
			
			// aapt resource value: 0x7F0B00BC
			public const int lblDateTimeL = 2131427516;
			
			// aapt resource value: 0x7F0B00BD
			public const int lblDateTimeR = 2131427517;
			
			// aapt resource value: 0x7F0B00BE
			public const int lblMsg = 2131427518;
			
			// aapt resource value: 0x7F0B00BF
			public const int linear = 2131427519;
			
			// aapt resource value: 0x7F0B00C0
			public const int linearExhibitorMapLayout = 2131427520;
			
			// aapt resource value: 0x7F0B00C1
			public const int listDelegate = 2131427521;
			
			// aapt resource value: 0x7F0B00C2
			public const int listExhibitor = 2131427522;
			
			// aapt resource value: 0x7F0B00C3
			public const int listMsgs = 2131427523;
			
			// aapt resource value: 0x7F0B00C4
			public const int logout_chat_action = 2131427524;
			
			// aapt resource value: 0x7F0B00C5
			public const int lvExpandSession = 2131427525;
			
			// aapt resource value: 0x7F0B00C6
			public const int mainLayoutR = 2131427526;
			
			// aapt resource value: 0x7F0B00C7
			public const int newsCancel = 2131427527;
			
			// aapt resource value: 0x7F0B00C8
			public const int newsItemDetail = 2131427528;
			
			// aapt resource value: 0x7F0B00C9
			public const int newtorkingFragment = 2131427529;
			
			// aapt resource value: 0x7F0B00CA
			public const int profileLeftButton = 2131427530;
			
			// aapt resource value: 0x7F0B00CB
			public const int profileRightButton = 2131427531;
			
			// aapt resource value: 0x7F0B00CC
			public const int searchButton = 2131427532;
			
			// aapt resource value: 0x7F0B00CD
			public const int searchFragment = 2131427533;
			
			// aapt resource value: 0x7F0B00CE
			public const int session_list = 2131427534;
			
			// aapt resource value: 0x7F0B00CF
			public const int titleflipper = 2131427535;
			
			// aapt resource value: 0x7F0B00D0
			public const int toolbar_default = 2131427536;
			
			// aapt resource value: 0x7F0B00D1
			public const int txtBoothNumber = 2131427537;
			
			// aapt resource value: 0x7F0B00D2
			public const int txtExhibitorName = 2131427538;
			
			// aapt resource value: 0x7F0B00D3
			public const int txtSearchInput = 2131427539;
			
			// aapt resource value: 0x7F0B00D4
			public const int txtTitle = 2131427540;
			
			// aapt resource value: 0x7F0B00D5
			public const int txtUser = 2131427541;
			
			// aapt resource value: 0x7F0B00D6
			public const int homeProgramme = 2131427542;
			
			// aapt resource value: 0x7F0B00D7
			public const int homePreconference = 2131427543;
			
			// aapt resource value: 0x7F0B00D8
			public const int homeAbstracts = 2131427544;
			
			// aapt resource value: 0x7F0B00D9
			public const int homeExhibitors = 2131427545;
			
			// aapt resource value: 0x7F0B00DA
			public const int homeSearch = 2131427546;
			
			// aapt resource value: 0x7F0B00DB
			public const int homeRoadmaps = 2131427547;
			
			// aapt resource value: 0x7F0B00DC
			public const int homeItinerary = 2131427548;
			
			// aapt resource value: 0x7F0B00DD
			public const int homeFloorPlan = 2131427549;
			
			// aapt resource value: 0x7F0B00DE
			public const int homeNews = 2131427550;
			
			// aapt resource value: 0x7F0B00DF
			public const int homeMedia = 2131427551;
			
			// aapt resource value: 0x7F0B00E0
			public const int homeInfo = 2131427552;
			
			// aapt resource value: 0x7F0B00E1
			public const int homeVoting = 2131427553;
			
			// aapt resource value: 0x7F0B00E2
			public const int homeChat = 2131427554;
			
			// aapt resource value: 0x7F0B00E3
			public const int homeSatellites = 2131427555;
			
			// aapt resource value: 0x7F0B00E4
			public const int homeContainer = 2131427556;
			
			// aapt resource value: 0x7F0B00E5
			public const int sessionType = 2131427557;
			
			// aapt resource value: 0x7F0B00E6
			public const int sessionDescription = 2131427558;
			
			// aapt resource value: 0x7F0B00E7
			public const int sessionPresentations = 2131427559;
			
			// aapt resource value: 0x7F0B00E8
			public const int abstractTrack = 2131427560;
			
			// aapt resource value: 0x7F0B00E9
			public const int abstractCategory = 2131427561;
			
			// aapt resource value: 0x7F0B00EA
			public const int abstractNumber = 2131427562;
			
			// aapt resource value: 0x7F0B00EB
			public const int textGeneralInfo = 2131427563;
			
			// aapt resource value: 0x7F0B00EC
			public const int satelliteName = 2131427564;
			
			// aapt resource value: 0x7F0B00ED
			public const int satelliteSession = 2131427565;
			
			static Id() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Integer {
			// aapt resource value: 0x7F080000
			public const int ga_dispatchPeriod = 2131230720;
			
			static Integer() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7F030000
			public const int AbstractDetailHeaderLayout = 2130903040;
			
			// aapt resource value: 0x7F030001
			public const int AbstractListHeaderLayout = 2130903041;
			
			// aapt resource value: 0x7F030002
			public const int AbstractListLayout = 2130903042;
			
			// aapt resource value: 0x7F030003
			public const int BookmarkImageLayout = 2130903043;
			
			// aapt resource value: 0x7F030004
			public const int ContactListLayout = 2130903044;
			
			// aapt resource value: 0x7F030005
			public const int DescriptionSessionDialogLayout = 2130903045;
			
			// aapt resource value: 0x7F030006
			public const int DialogSynchItineraryLayout = 2130903046;
			
			// aapt resource value: 0x7F030007
			public const int EventDetailFragmentLayout = 2130903047;
			
			// aapt resource value: 0x7F030008
			public const int EventDetailLayout = 2130903048;
			
			// aapt resource value: 0x7F030009
			public const int EventListLayout = 2130903049;
			
			// aapt resource value: 0x7F03000A
			public const int ExhibitorListLayout = 2130903050;
			
			// aapt resource value: 0x7F03000B
			public const int ExpandableListViewLayout = 2130903051;
			
			// aapt resource value: 0x7F03000C
			public const int ExpandListItemAbstractChildLayout = 2130903052;
			
			// aapt resource value: 0x7F03000D
			public const int ExpandListItemAbstractDetailChildLayout = 2130903053;
			
			// aapt resource value: 0x7F03000E
			public const int ExpandListItemAbstractDetailGroupLayout = 2130903054;
			
			// aapt resource value: 0x7F03000F
			public const int ExpandListItemPeopleChildLayout = 2130903055;
			
			// aapt resource value: 0x7F030010
			public const int ExpandListItemSessionChildLayout = 2130903056;
			
			// aapt resource value: 0x7F030011
			public const int ExpandListItemSessionGroupLayout = 2130903057;
			
			// aapt resource value: 0x7F030012
			public const int FragmentExhibitorList = 2130903058;
			
			// aapt resource value: 0x7F030013
			public const int FragmentNetworkList = 2130903059;
			
			// aapt resource value: 0x7F030014
			public const int GeneralInfoDetailLayout = 2130903060;
			
			// aapt resource value: 0x7F030015
			public const int GeneralInfoIconItemLayout = 2130903061;
			
			// aapt resource value: 0x7F030016
			public const int GeneralInfoItemLayout = 2130903062;
			
			// aapt resource value: 0x7F030017
			public const int GlobalVillageActivityLayout = 2130903063;
			
			// aapt resource value: 0x7F030018
			public const int GVExhibitorProfileLayout = 2130903064;
			
			// aapt resource value: 0x7F030019
			public const int GVSessionListFlipperAdapterLayout = 2130903065;
			
			// aapt resource value: 0x7F03001A
			public const int GVSessionListFragmentLayout = 2130903066;
			
			// aapt resource value: 0x7F03001B
			public const int HomeScreenDrawerLayout = 2130903067;
			
			// aapt resource value: 0x7F03001C
			public const int HomeScreenLayout2 = 2130903068;
			
			// aapt resource value: 0x7F03001D
			public const int ItineraryListLayout = 2130903069;
			
			// aapt resource value: 0x7F03001E
			public const int ListAbstractItemLayout = 2130903070;
			
			// aapt resource value: 0x7F03001F
			public const int ListItemContact = 2130903071;
			
			// aapt resource value: 0x7F030020
			public const int ListItemEventLayout = 2130903072;
			
			// aapt resource value: 0x7F030021
			public const int ListItemNewsLayout = 2130903073;
			
			// aapt resource value: 0x7F030022
			public const int ListItemReceivedXmppMessage = 2130903074;
			
			// aapt resource value: 0x7F030023
			public const int ListItemStandardExhibithorLayout = 2130903075;
			
			// aapt resource value: 0x7F030024
			public const int ListItemXmppMessage = 2130903076;
			
			// aapt resource value: 0x7F030025
			public const int ListPresentationItemLayout = 2130903077;
			
			// aapt resource value: 0x7F030026
			public const int ListSpeakerItemLayout = 2130903078;
			
			// aapt resource value: 0x7F030027
			public const int ListViewLayout = 2130903079;
			
			// aapt resource value: 0x7F030028
			public const int LoadingScreen = 2130903080;
			
			// aapt resource value: 0x7F030029
			public const int NetworkListLayout = 2130903081;
			
			// aapt resource value: 0x7F03002A
			public const int NewsDialogLayout = 2130903082;
			
			// aapt resource value: 0x7F03002B
			public const int NewsFragmentLayout = 2130903083;
			
			// aapt resource value: 0x7F03002C
			public const int PeopleLinkDetailLayout = 2130903084;
			
			// aapt resource value: 0x7F03002D
			public const int PresentationDetailLayout = 2130903085;
			
			// aapt resource value: 0x7F03002E
			public const int ProgrammeListLayout = 2130903086;
			
			// aapt resource value: 0x7F03002F
			public const int RefreshImageLayout = 2130903087;
			
			// aapt resource value: 0x7F030030
			public const int RoadmapListLayout = 2130903088;
			
			// aapt resource value: 0x7F030031
			public const int SatelliteAdapterLayout = 2130903089;
			
			// aapt resource value: 0x7F030032
			public const int SearchListLayout = 2130903090;
			
			// aapt resource value: 0x7F030033
			public const int SessionDetailFragmentLayout = 2130903091;
			
			// aapt resource value: 0x7F030034
			public const int SessionDetailHeaderLayout2 = 2130903092;
			
			// aapt resource value: 0x7F030035
			public const int SessionDetailHeaderLayoutNoDescription = 2130903093;
			
			// aapt resource value: 0x7F030036
			public const int SessionDetailLayout = 2130903094;
			
			// aapt resource value: 0x7F030037
			public const int SessionDetailLayoutNoPresentation = 2130903095;
			
			// aapt resource value: 0x7F030038
			public const int SessionDetailNoPresentationFragment = 2130903096;
			
			// aapt resource value: 0x7F030039
			public const int SessionTabCustomView = 2130903097;
			
			// aapt resource value: 0x7F03003A
			public const int SplashLayout = 2130903098;
			
			// aapt resource value: 0x7F03003B
			public const int SplashScreenLayout = 2130903099;
			
			// aapt resource value: 0x7F03003C
			public const int StandardExhibitorProfileLayout = 2130903100;
			
			// aapt resource value: 0x7F03003D
			public const int XmppMessageListLayout = 2130903101;
			
			// aapt resource value: 0x7F03003E
			public const int Chat_List_View = 2130903102;
			
			// aapt resource value: 0x7F03003F
			public const int Chat_Messages_View = 2130903103;
			
			// aapt resource value: 0x7F030040
			public const int Chat_Single_Row_Msg_L = 2130903104;
			
			// aapt resource value: 0x7F030041
			public const int Chat_Single_Row_Msg_R = 2130903105;
			
			// aapt resource value: 0x7F030042
			public const int ExhibitorList = 2130903106;
			
			// aapt resource value: 0x7F030043
			public const int ExpandableAbstractList = 2130903107;
			
			// aapt resource value: 0x7F030044
			public const int LinkPeopleDetails = 2130903108;
			
			// aapt resource value: 0x7F030045
			public const int ListAdapterExhibitor = 2130903109;
			
			// aapt resource value: 0x7F030046
			public const int ListAdapterHeader = 2130903110;
			
			// aapt resource value: 0x7F030047
			public const int ListContact = 2130903111;
			
			// aapt resource value: 0x7F030048
			public const int ListDateItem = 2130903112;
			
			// aapt resource value: 0x7F030049
			public const int ListItemPresentation = 2130903113;
			
			// aapt resource value: 0x7F03004A
			public const int ListItemPresentationBreak = 2130903114;
			
			// aapt resource value: 0x7F03004B
			public const int ListItemSession = 2130903115;
			
			// aapt resource value: 0x7F03004C
			public const int ListNewsItem = 2130903116;
			
			// aapt resource value: 0x7F03004D
			public const int NewsFragment = 2130903117;
			
			// aapt resource value: 0x7F03004E
			public const int NewsInfo = 2130903118;
			
			// aapt resource value: 0x7F03004F
			public const int ProgrammeListScreen = 2130903119;
			
			// aapt resource value: 0x7F030050
			public const int ProgrammeListScreen_Menu = 2130903120;
			
			// aapt resource value: 0x7F030051
			public const int RoadmapList = 2130903121;
			
			// aapt resource value: 0x7F030052
			public const int SearchList = 2130903122;
			
			// aapt resource value: 0x7F030053
			public const int SessionExpandableListViewItem = 2130903123;
			
			// aapt resource value: 0x7F030054
			public const int Splash = 2130903124;
			
			// aapt resource value: 0x7F030055
			public const int exhibitorDetail = 2130903125;
			
			// aapt resource value: 0x7F030056
			public const int expandable_list_agenda_item = 2130903126;
			
			// aapt resource value: 0x7F030057
			public const int list_item_with_subtitle = 2130903127;
			
			// aapt resource value: 0x7F030058
			public const int preconference_list = 2130903128;
			
			// aapt resource value: 0x7F030059
			public const int toolbarandlist = 2130903129;
			
			// aapt resource value: 0x7F03005A
			public const int voting = 2130903130;
			
			// aapt resource value: 0x7F03005B
			public const int HomeScreen = 2130903131;
			
			// aapt resource value: 0x7F03005C
			public const int AbstractDetail = 2130903132;
			
			// aapt resource value: 0x7F03005D
			public const int SatelliteFlipper = 2130903133;
			
			static Layout() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Menu {
			// aapt resource value: 0x7F0A0000
			public const int ActionItemsAbstractList = 2131361792;
			
			// aapt resource value: 0x7F0A0001
			public const int ActionItemsExhibitorList = 2131361793;
			
			// aapt resource value: 0x7F0A0002
			public const int ActionItemsSessionList = 2131361794;
			
			// aapt resource value: 0x7F0A0003
			public const int ExhibitorProfileDetailActionsItems = 2131361795;
			
			// aapt resource value: 0x7F0A0004
			public const int HomePageActionItems = 2131361796;
			
			// aapt resource value: 0x7F0A0005
			public const int MyItineraryScreenActionsItems = 2131361797;
			
			// aapt resource value: 0x7F0A0006
			public const int NetworkItems = 2131361798;
			
			// aapt resource value: 0x7F0A0007
			public const int SessionDetailScreenActionItems = 2131361799;
			
			// aapt resource value: 0x7F0A0008
			public const int chat_list_options_menu = 2131361800;
			
			// aapt resource value: 0x7F0A0009
			public const int search_menu = 2131361801;
			
			// aapt resource value: 0x7F0A000A
			public const int search_menu_nofacetlist = 2131361802;
			
			static Menu() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public class String {
			// aapt resource value: 0x7F06001A
			public const int ApplicationName = 2131099674;
			
			// aapt resource value: 0x7F060019
			public const int Hello = 2131099673;
			
			// aapt resource value: 0x7F06001E
			public const int app_name = 2131099678;
			
			// aapt resource value: 0x7F060014
			public const int auth_client_needs_enabling_title = 2131099668;
			
			// aapt resource value: 0x7F060015
			public const int auth_client_needs_installation_title = 2131099669;
			
			// aapt resource value: 0x7F060016
			public const int auth_client_needs_update_title = 2131099670;
			
			// aapt resource value: 0x7F060017
			public const int auth_client_play_services_err_notification_msg = 2131099671;
			
			// aapt resource value: 0x7F060018
			public const int auth_client_requested_by_msg = 2131099672;
			
			// aapt resource value: 0x7F060013
			public const int auth_client_using_bad_version_title = 2131099667;
			
			// aapt resource value: 0x7F060006
			public const int common_google_play_services_enable_button = 2131099654;
			
			// aapt resource value: 0x7F060005
			public const int common_google_play_services_enable_text = 2131099653;
			
			// aapt resource value: 0x7F060004
			public const int common_google_play_services_enable_title = 2131099652;
			
			// aapt resource value: 0x7F060003
			public const int common_google_play_services_install_button = 2131099651;
			
			// aapt resource value: 0x7F060001
			public const int common_google_play_services_install_text_phone = 2131099649;
			
			// aapt resource value: 0x7F060002
			public const int common_google_play_services_install_text_tablet = 2131099650;
			
			// aapt resource value: 0x7F060000
			public const int common_google_play_services_install_title = 2131099648;
			
			// aapt resource value: 0x7F06000C
			public const int common_google_play_services_invalid_account_text = 2131099660;
			
			// aapt resource value: 0x7F06000B
			public const int common_google_play_services_invalid_account_title = 2131099659;
			
			// aapt resource value: 0x7F06000A
			public const int common_google_play_services_network_error_text = 2131099658;
			
			// aapt resource value: 0x7F060009
			public const int common_google_play_services_network_error_title = 2131099657;
			
			// aapt resource value: 0x7F06000D
			public const int common_google_play_services_unknown_issue = 2131099661;
			
			// aapt resource value: 0x7F06000F
			public const int common_google_play_services_unsupported_text = 2131099663;
			
			// aapt resource value: 0x7F06000E
			public const int common_google_play_services_unsupported_title = 2131099662;
			
			// aapt resource value: 0x7F060010
			public const int common_google_play_services_update_button = 2131099664;
			
			// aapt resource value: 0x7F060008
			public const int common_google_play_services_update_text = 2131099656;
			
			// aapt resource value: 0x7F060007
			public const int common_google_play_services_update_title = 2131099655;
			
			// aapt resource value: 0x7F060011
			public const int common_signin_button_text = 2131099665;
			
			// aapt resource value: 0x7F060012
			public const int common_signin_button_text_long = 2131099666;
			
			// aapt resource value: 0x7F060020
			public const int drawer_close = 2131099680;
			
			// aapt resource value: 0x7F06001F
			public const int drawer_open = 2131099679;
			
			// aapt resource value: 0x7F06001D
			public const int ga_logLevel = 2131099677;
			
			// aapt resource value: 0x7F06001C
			public const int ga_trackingId = 2131099676;
			
			// aapt resource value: 0x7F06001B
			public const int library_name = 2131099675;
			
			static String() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			// aapt resource value: 0x7F090006
			public const int AIDS2014Theme = 2131296262;
			
			// aapt resource value: 0x7F090001
			public const int AIDS2014Theme_ActionBar = 2131296257;
			
			// aapt resource value: 0x7F090004
			public const int AIDS2014Theme_ActionBar_Subtitle = 2131296260;
			
			// aapt resource value: 0x7F090005
			public const int AIDS2014Theme_ActionBar_TabText = 2131296261;
			
			// aapt resource value: 0x7F090002
			public const int AIDS2014Theme_ActionBar_TabView = 2131296258;
			
			// aapt resource value: 0x7F090003
			public const int AIDS2014Theme_ActionBar_Title = 2131296259;
			
			// aapt resource value: 0x7F090000
			public const int Theme_Splash = 2131296256;
			
			static Style() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public class Styleable {
			
			public static int[] MapAttrs = new int[] {
						2130771968,
						2130771969,
						2130771970,
						2130771971,
						2130771972,
						2130771973,
						2130771974,
						2130771975,
						2130771976,
						2130771977,
						2130771978,
						2130771979,
						2130771980,
						2130771981};
			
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
			
			// aapt resource value: 0
			public const int MapAttrs_mapType = 0;
			
			// aapt resource value: 6
			public const int MapAttrs_uiCompass = 6;
			
			// aapt resource value: 7
			public const int MapAttrs_uiRotateGestures = 7;
			
			// aapt resource value: 8
			public const int MapAttrs_uiScrollGestures = 8;
			
			// aapt resource value: 9
			public const int MapAttrs_uiTiltGestures = 9;
			
			// aapt resource value: 10
			public const int MapAttrs_uiZoomControls = 10;
			
			// aapt resource value: 11
			public const int MapAttrs_uiZoomGestures = 11;
			
			// aapt resource value: 12
			public const int MapAttrs_useViewLifecycle = 12;
			
			// aapt resource value: 13
			public const int MapAttrs_zOrderOnTop = 13;
			
			static Styleable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
