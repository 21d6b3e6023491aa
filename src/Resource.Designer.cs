#pragma warning disable 1591

namespace PrisaRel {
	
	
	/// <summary>
	///  Auto-generated class containing all resource ids in the app.
	/// 
	///  Do NOT edit this class directly.  It will be automatically replaced by
	///  the compiler when your application is built.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public partial class Attribute {
			
			// aapt resource value: 0x7f010000
			public const int title = 2130771968;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f040003
			public const int actionbar_background_end = 2130968579;
			
			// aapt resource value: 0x7f040005
			public const int actionbar_background_item_pressed_end = 2130968581;
			
			// aapt resource value: 0x7f040004
			public const int actionbar_background_item_pressed_start = 2130968580;
			
			// aapt resource value: 0x7f040002
			public const int actionbar_background_start = 2130968578;
			
			// aapt resource value: 0x7f040000
			public const int actionbar_separator = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int actionbar_title = 2130968577;
			
			// aapt resource value: 0x7f04000b
			public const int nav_bar_color = 2130968587;
			
			// aapt resource value: 0x7f04000a
			public const int separator_color = 2130968586;
			
			// aapt resource value: 0x7f040007
			public const int text_color_01 = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int text_color_02 = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int text_color_03 = 2130968585;
			
			// aapt resource value: 0x7f040006
			public const int text_standard_color = 2130968582;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Dimension {
			
			// aapt resource value: 0x7f050009
			public const int TextSize01 = 2131034121;
			
			// aapt resource value: 0x7f05000a
			public const int TextSize02 = 2131034122;
			
			// aapt resource value: 0x7f05000b
			public const int TextSize03 = 2131034123;
			
			// aapt resource value: 0x7f05000c
			public const int TextSize04 = 2131034124;
			
			// aapt resource value: 0x7f050000
			public const int actionbar_height = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int actionbar_item_height = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int actionbar_item_width = 2131034114;
			
			// aapt resource value: 0x7f050005
			public const int list_item_height = 2131034117;
			
			// aapt resource value: 0x7f050003
			public const int navigation_height = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int navigation_width = 2131034116;
			
			// aapt resource value: 0x7f050007
			public const int padding_box = 2131034119;
			
			// aapt resource value: 0x7f050008
			public const int padding_list = 2131034120;
			
			// aapt resource value: 0x7f050006
			public const int padding_top = 2131034118;
			
			// aapt resource value: 0x7f05000d
			public const int tab_width = 2131034125;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int _splash = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int actionbar_abbrechen = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int actionbar_back_indicator = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int actionbar_background = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int actionbar_beenden = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int actionbar_btn = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int actionbar_btn_normal = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int actionbar_btn_pressed = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int actionbar_info = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int actionbar_light_off = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int actionbar_light_on = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int actionbar_reload = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int button_green = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int button_green_bg = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int button_red = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int button_red_bg = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int ic_title_home_default = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int Icon = 2130837521;
			
			// aapt resource value: 0x7f020039
			public const int icon_arrow_cashcode = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int icon_arrow_code = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int icon_arrow_home = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int icon_arrow_info = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int icon_arrow_settings = 2130837565;
			
			// aapt resource value: 0x7f020012
			public const int icon_blank = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int icon_blau_eingeloest = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int icon_codes_clear = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int icon_erfasste_codes = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int icon_fehlerhafte_codes = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int icon_gemeldete_codes = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int icon_gesendete_codes = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int icon_grau_verfallen = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int icon_gruen_verfuegbar = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int icon_orange_bald_verfuegbar = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int icon_rot_storniert = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int icon_rot_verfallen_bald = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int logo = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int logo_SelmeNix = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int menue_back_hor = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int menue_cashCode = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int menue_cashCode_0 = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int menue_cashCode_1 = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int menue_codeOverview = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int menue_codeOverview_0 = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int menue_codeOverview_1 = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int menue_home = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int menue_home_0 = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int menue_home_1 = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int menue_info = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int menue_info_0 = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int menue_info_1 = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int menue_settings = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int menue_settings_0 = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int menue_settings_1 = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int more_list_seperator = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int pfeil_grau = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int progressbarline = 2130837554;
			
			// aapt resource value: 0x7f02003e
			public const int refresh72 = 2130837566;
			
			// aapt resource value: 0x7f020033
			public const int reload = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int scanoverlay = 2130837556;
			
			// aapt resource value: 0x7f02003f
			public const int settings72 = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int small_iconcashcode = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int small_iconhome = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int small_iconinfo = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int small_iconoverview = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int small_iconsettings = 2130837572;
			
			// aapt resource value: 0x7f020035
			public const int spinner_hell = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int splash = 2130837558;
			
			// aapt resource value: 0x7f020045
			public const int status_award = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int status_done = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int status_expired = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int status_removed = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int status_undone = 2130837577;
			
			// aapt resource value: 0x7f020037
			public const int trennstrich = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int verlauf_weiss = 2130837560;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f08006a
			public const int FurtherInformations_Version = 2131230826;
			
			// aapt resource value: 0x7f08006b
			public const int GenTermsText1 = 2131230827;
			
			// aapt resource value: 0x7f08006c
			public const int GenTermsText10 = 2131230828;
			
			// aapt resource value: 0x7f08006d
			public const int GenTermsText11 = 2131230829;
			
			// aapt resource value: 0x7f08006e
			public const int GenTermsText12 = 2131230830;
			
			// aapt resource value: 0x7f08006f
			public const int GenTermsText13 = 2131230831;
			
			// aapt resource value: 0x7f080070
			public const int GenTermsText2 = 2131230832;
			
			// aapt resource value: 0x7f080071
			public const int GenTermsText4 = 2131230833;
			
			// aapt resource value: 0x7f080072
			public const int GenTermsText5 = 2131230834;
			
			// aapt resource value: 0x7f080073
			public const int GenTermsText7 = 2131230835;
			
			// aapt resource value: 0x7f080074
			public const int GenTermsText8 = 2131230836;
			
			// aapt resource value: 0x7f080075
			public const int GenTermsText9 = 2131230837;
			
			// aapt resource value: 0x7f080076
			public const int Imprint_Address_Data = 2131230838;
			
			// aapt resource value: 0x7f080077
			public const int Imprint_Address_Name = 2131230839;
			
			// aapt resource value: 0x7f080078
			public const int Imprint_Copyright_Data = 2131230840;
			
			// aapt resource value: 0x7f080079
			public const int Imprint_Copyright_Name = 2131230841;
			
			// aapt resource value: 0x7f08007a
			public const int Imprint_Directors_Data = 2131230842;
			
			// aapt resource value: 0x7f08007b
			public const int Imprint_Directors_Name = 2131230843;
			
			// aapt resource value: 0x7f08007c
			public const int Imprint_Guarantee_Data = 2131230844;
			
			// aapt resource value: 0x7f08007d
			public const int Imprint_Guarantee_Name = 2131230845;
			
			// aapt resource value: 0x7f08007e
			public const int Imprint_Partners_Data = 2131230846;
			
			// aapt resource value: 0x7f08007f
			public const int Imprint_Partners_Name = 2131230847;
			
			// aapt resource value: 0x7f080080
			public const int Imprint_SalesTaxIdentificationNumber_Data = 2131230848;
			
			// aapt resource value: 0x7f080081
			public const int Imprint_SalesTaxIdentificationNumber_Name = 2131230849;
			
			// aapt resource value: 0x7f080082
			public const int Imprint_TradeRegister_Data = 2131230850;
			
			// aapt resource value: 0x7f080083
			public const int Imprint_TradeRegister_Name = 2131230851;
			
			// aapt resource value: 0x7f080084
			public const int Liability_DataSecurity_Name = 2131230852;
			
			// aapt resource value: 0x7f080085
			public const int Liability_DataSecurity_Text = 2131230853;
			
			// aapt resource value: 0x7f080086
			public const int Liability_Terms_Name = 2131230854;
			
			// aapt resource value: 0x7f080087
			public const int Liability_Terms_Text = 2131230855;
			
			// aapt resource value: 0x7f080088
			public const int List_ListView = 2131230856;
			
			// aapt resource value: 0x7f080089
			public const int Login_EnterLoginButton = 2131230857;
			
			// aapt resource value: 0x7f08008a
			public const int Login_EnterLoginMain = 2131230858;
			
			// aapt resource value: 0x7f08008b
			public const int Login_EnterLoginPassword = 2131230859;
			
			// aapt resource value: 0x7f08008c
			public const int Login_ForgetLogin = 2131230860;
			
			// aapt resource value: 0x7f08008d
			public const int Settings_Logout = 2131230861;
			
			// aapt resource value: 0x7f08005a
			public const int TransactionsInfoList = 2131230810;
			
			// aapt resource value: 0x7f080059
			public const int TransactionsList = 2131230809;
			
			// aapt resource value: 0x7f08000d
			public const int actionbar = 2131230733;
			
			// aapt resource value: 0x7f080006
			public const int actionbar_actions = 2131230726;
			
			// aapt resource value: 0x7f080001
			public const int actionbar_home = 2131230721;
			
			// aapt resource value: 0x7f080003
			public const int actionbar_home_bg = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int actionbar_home_btn = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int actionbar_home_is_back = 2131230725;
			
			// aapt resource value: 0x7f080002
			public const int actionbar_home_logo = 2131230722;
			
			// aapt resource value: 0x7f08000a
			public const int actionbar_item = 2131230730;
			
			// aapt resource value: 0x7f080008
			public const int actionbar_progress = 2131230728;
			
			// aapt resource value: 0x7f080009
			public const int actionbar_title = 2131230729;
			
			// aapt resource value: 0x7f080007
			public const int actionbar_title_layout = 2131230727;
			
			// aapt resource value: 0x7f08005e
			public const int amount = 2131230814;
			
			// aapt resource value: 0x7f080062
			public const int availDate = 2131230818;
			
			// aapt resource value: 0x7f08003d
			public const int availableMilesDescription = 2131230781;
			
			// aapt resource value: 0x7f08003f
			public const int availableMilesIcon = 2131230783;
			
			// aapt resource value: 0x7f08003e
			public const int availableMilesLabel = 2131230782;
			
			// aapt resource value: 0x7f08000c
			public const int barcodeImage = 2131230732;
			
			// aapt resource value: 0x7f080068
			public const int button = 2131230824;
			
			// aapt resource value: 0x7f080053
			public const int code = 2131230803;
			
			// aapt resource value: 0x7f08008e
			public const int contentID1 = 2131230862;
			
			// aapt resource value: 0x7f08008f
			public const int contentID10 = 2131230863;
			
			// aapt resource value: 0x7f080090
			public const int contentID11 = 2131230864;
			
			// aapt resource value: 0x7f080091
			public const int contentID12 = 2131230865;
			
			// aapt resource value: 0x7f080092
			public const int contentID13 = 2131230866;
			
			// aapt resource value: 0x7f080093
			public const int contentID14 = 2131230867;
			
			// aapt resource value: 0x7f080094
			public const int contentID15 = 2131230868;
			
			// aapt resource value: 0x7f080095
			public const int contentID16 = 2131230869;
			
			// aapt resource value: 0x7f080096
			public const int contentID17 = 2131230870;
			
			// aapt resource value: 0x7f080097
			public const int contentID18 = 2131230871;
			
			// aapt resource value: 0x7f080098
			public const int contentID19 = 2131230872;
			
			// aapt resource value: 0x7f080099
			public const int contentID2 = 2131230873;
			
			// aapt resource value: 0x7f08009a
			public const int contentID20 = 2131230874;
			
			// aapt resource value: 0x7f08009b
			public const int contentID21 = 2131230875;
			
			// aapt resource value: 0x7f08009c
			public const int contentID22 = 2131230876;
			
			// aapt resource value: 0x7f08009d
			public const int contentID23 = 2131230877;
			
			// aapt resource value: 0x7f08009e
			public const int contentID24 = 2131230878;
			
			// aapt resource value: 0x7f08009f
			public const int contentID25 = 2131230879;
			
			// aapt resource value: 0x7f0800a0
			public const int contentID26 = 2131230880;
			
			// aapt resource value: 0x7f0800a1
			public const int contentID27 = 2131230881;
			
			// aapt resource value: 0x7f0800a2
			public const int contentID3 = 2131230882;
			
			// aapt resource value: 0x7f0800a3
			public const int contentID4 = 2131230883;
			
			// aapt resource value: 0x7f0800a4
			public const int contentID5 = 2131230884;
			
			// aapt resource value: 0x7f0800a5
			public const int contentID6 = 2131230885;
			
			// aapt resource value: 0x7f0800a6
			public const int contentID7 = 2131230886;
			
			// aapt resource value: 0x7f0800a7
			public const int contentID8 = 2131230887;
			
			// aapt resource value: 0x7f0800a8
			public const int contentID9 = 2131230888;
			
			// aapt resource value: 0x7f080064
			public const int count = 2131230820;
			
			// aapt resource value: 0x7f080051
			public const int date = 2131230801;
			
			// aapt resource value: 0x7f080013
			public const int deleteButton = 2131230739;
			
			// aapt resource value: 0x7f08005c
			public const int description = 2131230812;
			
			// aapt resource value: 0x7f080010
			public const int enterCode = 2131230736;
			
			// aapt resource value: 0x7f08004a
			public const int forgotPassword = 2131230794;
			
			// aapt resource value: 0x7f08003c
			public const int headLabel = 2131230780;
			
			// aapt resource value: 0x7f080014
			public const int header = 2131230740;
			
			// aapt resource value: 0x7f080016
			public const int header1 = 2131230742;
			
			// aapt resource value: 0x7f080028
			public const int header10 = 2131230760;
			
			// aapt resource value: 0x7f08002a
			public const int header11 = 2131230762;
			
			// aapt resource value: 0x7f08002c
			public const int header12 = 2131230764;
			
			// aapt resource value: 0x7f080018
			public const int header2 = 2131230744;
			
			// aapt resource value: 0x7f08001a
			public const int header3 = 2131230746;
			
			// aapt resource value: 0x7f08001c
			public const int header4 = 2131230748;
			
			// aapt resource value: 0x7f08001e
			public const int header5 = 2131230750;
			
			// aapt resource value: 0x7f080020
			public const int header6 = 2131230752;
			
			// aapt resource value: 0x7f080022
			public const int header7 = 2131230754;
			
			// aapt resource value: 0x7f080024
			public const int header8 = 2131230756;
			
			// aapt resource value: 0x7f080026
			public const int header9 = 2131230758;
			
			// aapt resource value: 0x7f080052
			public const int icon = 2131230802;
			
			// aapt resource value: 0x7f0800a9
			public const int info_listitem_text = 2131230889;
			
			// aapt resource value: 0x7f080044
			public const int konto = 2131230788;
			
			// aapt resource value: 0x7f0800aa
			public const int label_paragraph_3_1 = 2131230890;
			
			// aapt resource value: 0x7f0800ab
			public const int label_paragraph_3_2 = 2131230891;
			
			// aapt resource value: 0x7f0800ac
			public const int label_paragraph_3_3 = 2131230892;
			
			// aapt resource value: 0x7f0800ad
			public const int label_paragraph_3_4 = 2131230893;
			
			// aapt resource value: 0x7f0800ae
			public const int label_paragraph_3_5 = 2131230894;
			
			// aapt resource value: 0x7f0800af
			public const int label_paragraph_3_6 = 2131230895;
			
			// aapt resource value: 0x7f0800b0
			public const int label_paragraph_3_7 = 2131230896;
			
			// aapt resource value: 0x7f080046
			public const int lastUpdateLabel = 2131230790;
			
			// aapt resource value: 0x7f080066
			public const int layout_root = 2131230822;
			
			// aapt resource value: 0x7f080011
			public const int list = 2131230737;
			
			// aapt resource value: 0x7f080049
			public const int loginButton = 2131230793;
			
			// aapt resource value: 0x7f080056
			public const int logoutButton = 2131230806;
			
			// aapt resource value: 0x7f080055
			public const int message = 2131230805;
			
			// aapt resource value: 0x7f080065
			public const int more = 2131230821;
			
			// aapt resource value: 0x7f08005b
			public const int name = 2131230811;
			
			// aapt resource value: 0x7f08004f
			public const int nextButton = 2131230799;
			
			// aapt resource value: 0x7f080058
			public const int noConnection = 2131230808;
			
			// aapt resource value: 0x7f080057
			public const int noTransactions = 2131230807;
			
			// aapt resource value: 0x7f0800b1
			public const int paragraph_label_1 = 2131230897;
			
			// aapt resource value: 0x7f0800b2
			public const int paragraph_label_10 = 2131230898;
			
			// aapt resource value: 0x7f0800b3
			public const int paragraph_label_11 = 2131230899;
			
			// aapt resource value: 0x7f0800b4
			public const int paragraph_label_12 = 2131230900;
			
			// aapt resource value: 0x7f0800b5
			public const int paragraph_label_2 = 2131230901;
			
			// aapt resource value: 0x7f0800b6
			public const int paragraph_label_3 = 2131230902;
			
			// aapt resource value: 0x7f0800b7
			public const int paragraph_label_4 = 2131230903;
			
			// aapt resource value: 0x7f0800b8
			public const int paragraph_label_5 = 2131230904;
			
			// aapt resource value: 0x7f0800b9
			public const int paragraph_label_6 = 2131230905;
			
			// aapt resource value: 0x7f0800ba
			public const int paragraph_label_7 = 2131230906;
			
			// aapt resource value: 0x7f0800bb
			public const int paragraph_label_8 = 2131230907;
			
			// aapt resource value: 0x7f0800bc
			public const int paragraph_label_9 = 2131230908;
			
			// aapt resource value: 0x7f080060
			public const int partner = 2131230816;
			
			// aapt resource value: 0x7f0800bd
			public const int partner_webview = 2131230909;
			
			// aapt resource value: 0x7f080048
			public const int passwordEditText = 2131230792;
			
			// aapt resource value: 0x7f080045
			public const int praemienshop = 2131230789;
			
			// aapt resource value: 0x7f080040
			public const int preliminaryMiles = 2131230784;
			
			// aapt resource value: 0x7f080041
			public const int preliminaryMilesDescription = 2131230785;
			
			// aapt resource value: 0x7f080043
			public const int preliminaryMilesIcon = 2131230787;
			
			// aapt resource value: 0x7f080042
			public const int preliminaryMilesLabel = 2131230786;
			
			// aapt resource value: 0x7f08000b
			public const int preview = 2131230731;
			
			// aapt resource value: 0x7f080067
			public const int progressbar = 2131230823;
			
			// aapt resource value: 0x7f08005f
			public const int promotion = 2131230815;
			
			// aapt resource value: 0x7f080054
			public const int reason = 2131230804;
			
			// aapt resource value: 0x7f08000e
			public const int scanCode = 2131230734;
			
			// aapt resource value: 0x7f08000f
			public const int scanCodeText = 2131230735;
			
			// aapt resource value: 0x7f08005d
			public const int scanDate = 2131230813;
			
			// aapt resource value: 0x7f080000
			public const int screen = 2131230720;
			
			// aapt resource value: 0x7f080012
			public const int sendButton = 2131230738;
			
			// aapt resource value: 0x7f080063
			public const int sendDate = 2131230819;
			
			// aapt resource value: 0x7f08002e
			public const int stand = 2131230766;
			
			// aapt resource value: 0x7f08002f
			public const int subheader31 = 2131230767;
			
			// aapt resource value: 0x7f080030
			public const int subheader32 = 2131230768;
			
			// aapt resource value: 0x7f080032
			public const int subheader33 = 2131230770;
			
			// aapt resource value: 0x7f080034
			public const int subheader34 = 2131230772;
			
			// aapt resource value: 0x7f080036
			public const int subheader61 = 2131230774;
			
			// aapt resource value: 0x7f080038
			public const int subheader62 = 2131230776;
			
			// aapt resource value: 0x7f08003a
			public const int subheader63 = 2131230778;
			
			// aapt resource value: 0x7f080069
			public const int tabImage = 2131230825;
			
			// aapt resource value: 0x7f08004b
			public const int tanField1 = 2131230795;
			
			// aapt resource value: 0x7f08004c
			public const int tanField2 = 2131230796;
			
			// aapt resource value: 0x7f08004d
			public const int tanField3 = 2131230797;
			
			// aapt resource value: 0x7f08004e
			public const int tanField4 = 2131230798;
			
			// aapt resource value: 0x7f080015
			public const int text = 2131230741;
			
			// aapt resource value: 0x7f080017
			public const int text1 = 2131230743;
			
			// aapt resource value: 0x7f080029
			public const int text10 = 2131230761;
			
			// aapt resource value: 0x7f08002b
			public const int text11 = 2131230763;
			
			// aapt resource value: 0x7f08002d
			public const int text12 = 2131230765;
			
			// aapt resource value: 0x7f080019
			public const int text2 = 2131230745;
			
			// aapt resource value: 0x7f08001b
			public const int text3 = 2131230747;
			
			// aapt resource value: 0x7f080031
			public const int text31 = 2131230769;
			
			// aapt resource value: 0x7f080033
			public const int text32 = 2131230771;
			
			// aapt resource value: 0x7f080035
			public const int text33 = 2131230773;
			
			// aapt resource value: 0x7f08001d
			public const int text4 = 2131230749;
			
			// aapt resource value: 0x7f08001f
			public const int text5 = 2131230751;
			
			// aapt resource value: 0x7f080021
			public const int text6 = 2131230753;
			
			// aapt resource value: 0x7f080037
			public const int text61 = 2131230775;
			
			// aapt resource value: 0x7f080039
			public const int text62 = 2131230777;
			
			// aapt resource value: 0x7f08003b
			public const int text63 = 2131230779;
			
			// aapt resource value: 0x7f080023
			public const int text7 = 2131230755;
			
			// aapt resource value: 0x7f080025
			public const int text8 = 2131230757;
			
			// aapt resource value: 0x7f080027
			public const int text9 = 2131230759;
			
			// aapt resource value: 0x7f0800be
			public const int text_paragraph_3_2 = 2131230910;
			
			// aapt resource value: 0x7f0800bf
			public const int text_paragraph_3_3 = 2131230911;
			
			// aapt resource value: 0x7f0800c0
			public const int text_paragraph_3_4 = 2131230912;
			
			// aapt resource value: 0x7f0800c1
			public const int text_paragraph_3_5 = 2131230913;
			
			// aapt resource value: 0x7f0800c2
			public const int text_paragraph_3_6 = 2131230914;
			
			// aapt resource value: 0x7f0800c3
			public const int text_paragraph_3_7 = 2131230915;
			
			// aapt resource value: 0x7f080050
			public const int top = 2131230800;
			
			// aapt resource value: 0x7f0800c4
			public const int transactions_hint_textView = 2131230916;
			
			// aapt resource value: 0x7f0800c5
			public const int transactions_info_list = 2131230917;
			
			// aapt resource value: 0x7f0800c6
			public const int transactions_list = 2131230918;
			
			// aapt resource value: 0x7f0800c7
			public const int transactions_no_connection_textView = 2131230919;
			
			// aapt resource value: 0x7f080047
			public const int usernameEditText = 2131230791;
			
			// aapt resource value: 0x7f080061
			public const int webview = 2131230817;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int ActionBar = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int ActionBar_Item = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int ActivityCamera = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int ActivityCashCode = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int ActivityCodeOverview = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int ActivityCodesError = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int ActivityCodesReported = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int ActivityCodesScanned = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int ActivityCodesSent = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int ActivityDataPrivacy = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int ActivityGeneralTerms = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int ActivityHome = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int ActivityImprint = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int ActivityInfo = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int ActivityInfoOverview = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int ActivityLiability = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int ActivityLogin = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int ActivityMain = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int ActivityManual = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int ActivityReportCode = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int ActivitySettings = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int ActivityTransactions = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int ActivityTransactionsInfo = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int ActivityTransactionsInfoListItem = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int ActivityTransactionsListItem = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int ActivityWebView = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int ActivityYellowTransactionsListItem = 2130903066;
			
			// aapt resource value: 0x7f030024
			public const int DataPrivacy = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int FurtherInformations = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int GeneralTerms = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int Imprint = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int Info = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int Liability = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int List = 2130903082;
			
			// aapt resource value: 0x7f03001b
			public const int ListItemErrorTan = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int ListItemInfoOverview = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int ListItemReportedTan = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int ListItemScannedTan = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int ListItemSentTan = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int ListItemTanOverview = 2130903072;
			
			// aapt resource value: 0x7f03002b
			public const int Login = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int Main = 2130903084;
			
			// aapt resource value: 0x7f030021
			public const int ProgressDialog = 2130903073;
			
			// aapt resource value: 0x7f03002d
			public const int Settings = 2130903085;
			
			// aapt resource value: 0x7f030022
			public const int Splash = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int TabButton = 2130903075;
			
			// aapt resource value: 0x7f03002e
			public const int info_listitem = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int transactions = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int transactionsInfo = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int webview = 2130903089;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f06001a
			public const int Abbrechen = 2131099674;
			
			// aapt resource value: 0x7f060034
			public const int Abmelden = 2131099700;
			
			// aapt resource value: 0x7f060037
			public const int Achtung = 2131099703;
			
			// aapt resource value: 0x7f060032
			public const int Alle_lokal_gespeicherten_Daten_werden_geloescht = 2131099698;
			
			// aapt resource value: 0x7f060000
			public const int ApplicationName = 2131099648;
			
			// aapt resource value: 0x7f06002f
			public const int Beenden = 2131099695;
			
			// aapt resource value: 0x7f060009
			public const int Bitte_geben_Sie_Ihre_Benutzerdaten_ein = 2131099657;
			
			// aapt resource value: 0x7f06000a
			public const int Bitte_warten = 2131099658;
			
			// aapt resource value: 0x7f06001b
			public const int Code_eingeben = 2131099675;
			
			// aapt resource value: 0x7f060024
			public const int Code_konnte_nicht_gemeldet_werden_Bitte_pruefen_Sie_Ihre_Internetverbindung = 2131099684;
			
			// aapt resource value: 0x7f060022
			public const int Code_melden = 2131099682;
			
			// aapt resource value: 0x7f060028
			public const int Code_scannen = 2131099688;
			
			// aapt resource value: 0x7f06002e
			public const int Codes_an_zenratia_uebermitteln = 2131099694;
			
			// aapt resource value: 0x7f06003b
			public const int Codes_koennen_nicht_uebermittelt_werdennBitte_pruefen_Sie_Ihre_Internetverbindung = 2131099707;
			
			// aapt resource value: 0x7f060015
			public const int Codes_uebermitteln = 2131099669;
			
			// aapt resource value: 0x7f060027
			public const int Codeuebersicht = 2131099687;
			
			// aapt resource value: 0x7f060029
			public const int Den_zu_scannenden_Code_bitte_in_die_Mitte_platzieren = 2131099689;
			
			// aapt resource value: 0x7f06002d
			public const int Eingabe_beenden = 2131099693;
			
			// aapt resource value: 0x7f060014
			public const int Erfasste_Codes = 2131099668;
			
			// aapt resource value: 0x7f060007
			public const int Fehler = 2131099655;
			
			// aapt resource value: 0x7f06001c
			public const int Fehlerhafte_Codes = 2131099676;
			
			// aapt resource value: 0x7f06002b
			public const int Geben_Sie_hier_Ihren_Code_ein = 2131099691;
			
			// aapt resource value: 0x7f06001d
			public const int Gemeldete_Codes = 2131099677;
			
			// aapt resource value: 0x7f06002c
			public const int Hinweis_Bitte_achten_Sie_bei_der_CodeEingabe_auf_die_genaue_Schreibweise = 2131099692;
			
			// aapt resource value: 0x7f060025
			public const int Ihre_Anmerkung_optional = 2131099685;
			
			// aapt resource value: 0x7f060019
			public const int Ihre_erfassten_Codes_werden_an_zenratia_uebermittelt = 2131099673;
			
			// aapt resource value: 0x7f06003c
			public const int Info_EmailNotPossible_Message = 2131099708;
			
			// aapt resource value: 0x7f06003d
			public const int Info_EmailNotPossible_Title = 2131099709;
			
			// aapt resource value: 0x7f060055
			public const int Info_RatingNotPossible_Message = 2131099733;
			
			// aapt resource value: 0x7f060056
			public const int Info_RatingNotPossible_Title = 2131099734;
			
			// aapt resource value: 0x7f06003e
			public const int Info_Title = 2131099710;
			
			// aapt resource value: 0x7f060036
			public const int Informationen = 2131099702;
			
			// aapt resource value: 0x7f060017
			public const int Ja = 2131099671;
			
			// aapt resource value: 0x7f06003a
			public const int KeineVerbindung = 2131099706;
			
			// aapt resource value: 0x7f060011
			public const int Kontobewegungen = 2131099665;
			
			// aapt resource value: 0x7f06001e
			public const int Loeschen = 2131099678;
			
			// aapt resource value: 0x7f060001
			public const int Loesen_Sie_Ihren_Codes_ein_und_fuellen_Sie_sofort_Ihr_Bonus_Konto_auf_Bitte_geben_Sie_dazu_Ihren_Benutzernamen_E_Mail_Adresse_und_Ihr_Passwort_ein = 2131099649;
			
			// aapt resource value: 0x7f060004
			public const int Login = 2131099652;
			
			// aapt resource value: 0x7f06003f
			public const int Login_EnterFirst = 2131099711;
			
			// aapt resource value: 0x7f060040
			public const int Login_Error_Title = 2131099712;
			
			// aapt resource value: 0x7f060041
			public const int Login_Invalid_Message = 2131099713;
			
			// aapt resource value: 0x7f060042
			public const int Login_PleaseWait = 2131099714;
			
			// aapt resource value: 0x7f060043
			public const int Login_ZenratiaLogin = 2131099715;
			
			// aapt resource value: 0x7f060006
			public const int Login_kann_nicht_durchgefuehrt_werdennBitte_pruefen_Sie_Ihre_Internetverbindung = 2131099654;
			
			// aapt resource value: 0x7f06000c
			public const int Login_war_nicht_erfolgreich = 2131099660;
			
			// aapt resource value: 0x7f060033
			public const int Logout = 2131099699;
			
			// aapt resource value: 0x7f06000d
			public const int Meilenstand = 2131099661;
			
			// aapt resource value: 0x7f060023
			public const int Melde_Code = 2131099683;
			
			// aapt resource value: 0x7f060039
			public const int Mitteilung = 2131099705;
			
			// aapt resource value: 0x7f060018
			public const int Nein = 2131099672;
			
			// aapt resource value: 0x7f060044
			public const int Offline_Confirm = 2131099716;
			
			// aapt resource value: 0x7f060045
			public const int Offline_Message = 2131099717;
			
			// aapt resource value: 0x7f060046
			public const int Offline_Title = 2131099718;
			
			// aapt resource value: 0x7f060047
			public const int Partner = 2131099719;
			
			// aapt resource value: 0x7f060003
			public const int Passwort = 2131099651;
			
			// aapt resource value: 0x7f060005
			public const int Passwort_vergessen = 2131099653;
			
			// aapt resource value: 0x7f060012
			public const int Praemienshop = 2131099666;
			
			// aapt resource value: 0x7f06002a
			public const int Scannen_beenden = 2131099690;
			
			// aapt resource value: 0x7f060026
			public const int Senden = 2131099686;
			
			// aapt resource value: 0x7f060048
			public const int Settings_Exit_Message = 2131099720;
			
			// aapt resource value: 0x7f060049
			public const int Settings_Exit_Title = 2131099721;
			
			// aapt resource value: 0x7f06004a
			public const int Settings_Logout_Cancel = 2131099722;
			
			// aapt resource value: 0x7f06004b
			public const int Settings_Logout_Message = 2131099723;
			
			// aapt resource value: 0x7f06004c
			public const int Settings_Logout_Ok = 2131099724;
			
			// aapt resource value: 0x7f06004d
			public const int Settings_Logout_Title = 2131099725;
			
			// aapt resource value: 0x7f060013
			public const int Stand_vom = 2131099667;
			
			// aapt resource value: 0x7f060010
			public const int Summe_noch_nicht_verfuegbarer_zenratia = 2131099664;
			
			// aapt resource value: 0x7f06000f
			public const int Summe_verfuegbarer_zenratia = 2131099663;
			
			// aapt resource value: 0x7f060031
			public const int Tippen_Sie_auf_Logout_um_sich_abzumelden = 2131099697;
			
			// aapt resource value: 0x7f060020
			public const int Uebermittelte_Codes_loeschen = 2131099680;
			
			// aapt resource value: 0x7f06000b
			public const int Ueberpruefe_Logindaten = 2131099659;
			
			// aapt resource value: 0x7f060038
			public const int Um_diese_Funktion_zu_nutzen_muessen_Sie_einen_EMail_Account_auf_dem_Telefon_eingerichtet_haben = 2131099704;
			
			// aapt resource value: 0x7f060002
			public const int Username = 2131099650;
			
			// aapt resource value: 0x7f06000e
			public const int Willkommen = 2131099662;
			
			// aapt resource value: 0x7f060021
			public const int Wollen_Sie_alle_uebermittelten_Codes_in_der_Liste_loeschen = 2131099681;
			
			// aapt resource value: 0x7f060030
			public const int Wollen_Sie_die_App_beenden = 2131099696;
			
			// aapt resource value: 0x7f060016
			public const int Wollen_Sie_die_erfassten_Codes_an_zenratia_uebermitteln = 2131099670;
			
			// aapt resource value: 0x7f06001f
			public const int Wollen_Sie_diesen_Code_loeschen = 2131099679;
			
			// aapt resource value: 0x7f060035
			public const int Wollen_Sie_sich_wirklich_abmeldennAlle_Daten_werden_geloescht = 2131099701;
			
			// aapt resource value: 0x7f06004e
			public const int alertDialogCancel = 2131099726;
			
			// aapt resource value: 0x7f06004f
			public const int alertDialogOk = 2131099727;
			
			// aapt resource value: 0x7f060050
			public const int app_title = 2131099728;
			
			// aapt resource value: 0x7f060051
			public const int applicationCancel = 2131099729;
			
			// aapt resource value: 0x7f060052
			public const int applicationCancelText = 2131099730;
			
			// aapt resource value: 0x7f060008
			public const int schliessen = 2131099656;
			
			// aapt resource value: 0x7f060053
			public const int text_error = 2131099731;
			
			// aapt resource value: 0x7f060054
			public const int text_ok = 2131099732;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f070004
			public const int ActionBar = 2131165188;
			
			// aapt resource value: 0x7f070006
			public const int ActionBarHomeItem = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int ActionBarHomeLogo = 2131165191;
			
			// aapt resource value: 0x7f070005
			public const int ActionBarItem = 2131165189;
			
			// aapt resource value: 0x7f070003
			public const int PrisaRelButtonStyle = 2131165187;
			
			// aapt resource value: 0x7f070002
			public const int PrisaRelTextViewStyle = 2131165186;
			
			// aapt resource value: 0x7f070001
			public const int PrisaRelTheme = 2131165185;
			
			// aapt resource value: 0x7f070008
			public const int Separator = 2131165192;
			
			// aapt resource value: 0x7f070000
			public const int Theme_Splash = 2131165184;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Styleable {
			
			// aapt resource value: { 0x7f010000 }
			public const int ActionBar_title = 0;
			
			// aapt resource value: { 0x7f010000 }
			public static int[] ActionBar = new int[] {
					2130771968};
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
