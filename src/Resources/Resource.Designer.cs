#pragma warning disable 1591

namespace PracticeTree
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public partial class Array
		{
			
			// aapt resource value: 0x7f050000
			public const int lblTreeTypes = 2131034112;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public partial class Attribute
		{
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int bgh13 = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int bgh14 = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int bird_32_blue = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int dtdbl = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int emaillogo = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int fb = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int gn2_40 = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int goffn2_40 = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int graybar = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int greenbulb = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int greenbulbon = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int Icon = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int lanebutton = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int on2_20 = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int ooffn2_20 = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int redbulb = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int redbulbon = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int rn2_40 = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int roffn2_40 = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int splash = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int yellowbulb = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int yellowbulbon = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int yellowminibulb = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int yellowminibulbon = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int yn_40 = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int yoffn2_40 = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int yt = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int red_on = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int red_off = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int green_on = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int green_off = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int yellow_on = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int yellow_off = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int stage_on = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int stage_off = 2130837538;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f08000e
			public const int btnCancel = 2131165198;
			
			// aapt resource value: 0x7f08003b
			public const int btnGo = 2131165243;
			
			// aapt resource value: 0x7f080017
			public const int btnLane1 = 2131165207;
			
			// aapt resource value: 0x7f080018
			public const int btnLane2 = 2131165208;
			
			// aapt resource value: 0x7f08000d
			public const int btnOK = 2131165197;
			
			// aapt resource value: 0x7f080045
			public const int btnReset = 2131165253;
			
			// aapt resource value: 0x7f08001c
			public const int centerPoint = 2131165212;
			
			// aapt resource value: 0x7f080042
			public const int fb = 2131165250;
			
			// aapt resource value: 0x7f080033
			public const int g1 = 2131165235;
			
			// aapt resource value: 0x7f080034
			public const int g2 = 2131165236;
			
			// aapt resource value: 0x7f080020
			public const int gb1 = 2131165216;
			
			// aapt resource value: 0x7f080000
			public const int imageMasthead = 2131165184;
			
			// aapt resource value: 0x7f080014
			public const int imgMasthead = 2131165204;
			
			// aapt resource value: 0x7f08003c
			public const int lblAvg = 2131165244;
			
			// aapt resource value: 0x7f080044
			public const int lblClickhere = 2131165252;
			
			// aapt resource value: 0x7f080043
			public const int lblInstr = 2131165251;
			
			// aapt resource value: 0x7f08003a
			public const int lblReaction = 2131165242;
			
			// aapt resource value: 0x7f080046
			public const int lblRollout = 2131165254;
			
			// aapt resource value: 0x7f08000c
			public const int linearLayout1 = 2131165196;
			
			// aapt resource value: 0x7f080012
			public const int ll2 = 2131165202;
			
			// aapt resource value: 0x7f08003e
			public const int ll3 = 2131165246;
			
			// aapt resource value: 0x7f080049
			public const int mnuAbout = 2131165257;
			
			// aapt resource value: 0x7f08004b
			public const int mnuFeedback = 2131165259;
			
			// aapt resource value: 0x7f08004a
			public const int mnuSettings = 2131165258;
			
			// aapt resource value: 0x7f080021
			public const int pres1_l1 = 2131165217;
			
			// aapt resource value: 0x7f080023
			public const int pres1_l2 = 2131165219;
			
			// aapt resource value: 0x7f080022
			public const int pres2_l1 = 2131165218;
			
			// aapt resource value: 0x7f080024
			public const int pres2_l2 = 2131165220;
			
			// aapt resource value: 0x7f080035
			public const int r1 = 2131165237;
			
			// aapt resource value: 0x7f080036
			public const int r2 = 2131165238;
			
			// aapt resource value: 0x7f080027
			public const int s1_l1 = 2131165223;
			
			// aapt resource value: 0x7f080029
			public const int s1_l2 = 2131165225;
			
			// aapt resource value: 0x7f080028
			public const int s2_l1 = 2131165224;
			
			// aapt resource value: 0x7f08002a
			public const int s2_l2 = 2131165226;
			
			// aapt resource value: 0x7f08001a
			public const int scrollView1 = 2131165210;
			
			// aapt resource value: 0x7f080048
			public const int spinner1 = 2131165256;
			
			// aapt resource value: 0x7f08001e
			public const int tableLayout0 = 2131165214;
			
			// aapt resource value: 0x7f080001
			public const int tableLayout1 = 2131165185;
			
			// aapt resource value: 0x7f080025
			public const int tableLayout2 = 2131165221;
			
			// aapt resource value: 0x7f080026
			public const int tableLayout3 = 2131165222;
			
			// aapt resource value: 0x7f08002b
			public const int tableLayout4 = 2131165227;
			
			// aapt resource value: 0x7f08001f
			public const int tableRow0 = 2131165215;
			
			// aapt resource value: 0x7f080002
			public const int tableRow1 = 2131165186;
			
			// aapt resource value: 0x7f080005
			public const int tableRow2 = 2131165189;
			
			// aapt resource value: 0x7f080008
			public const int tableRow3 = 2131165192;
			
			// aapt resource value: 0x7f08000b
			public const int tableRow4 = 2131165195;
			
			// aapt resource value: 0x7f080032
			public const int tableRow5 = 2131165234;
			
			// aapt resource value: 0x7f080037
			public const int tableRow6 = 2131165239;
			
			// aapt resource value: 0x7f080003
			public const int textView1 = 2131165187;
			
			// aapt resource value: 0x7f080004
			public const int textView2 = 2131165188;
			
			// aapt resource value: 0x7f080013
			public const int textView22 = 2131165203;
			
			// aapt resource value: 0x7f080006
			public const int textView3 = 2131165190;
			
			// aapt resource value: 0x7f080009
			public const int textView4 = 2131165193;
			
			// aapt resource value: 0x7f080007
			public const int textView5 = 2131165191;
			
			// aapt resource value: 0x7f08000a
			public const int textView6 = 2131165194;
			
			// aapt resource value: 0x7f08001b
			public const int theTreeLeft = 2131165211;
			
			// aapt resource value: 0x7f08001d
			public const int theTreeRight = 2131165213;
			
			// aapt resource value: 0x7f080041
			public const int twit = 2131165249;
			
			// aapt resource value: 0x7f08003d
			public const int txtAvg = 2131165245;
			
			// aapt resource value: 0x7f080015
			public const int txtDialin1 = 2131165205;
			
			// aapt resource value: 0x7f080016
			public const int txtDialin2 = 2131165206;
			
			// aapt resource value: 0x7f080010
			public const int txtEmail = 2131165200;
			
			// aapt resource value: 0x7f08003f
			public const int txtFollowUs = 2131165247;
			
			// aapt resource value: 0x7f080019
			public const int txtInstructions = 2131165209;
			
			// aapt resource value: 0x7f080038
			public const int txtLane1 = 2131165240;
			
			// aapt resource value: 0x7f080039
			public const int txtLane2 = 2131165241;
			
			// aapt resource value: 0x7f080011
			public const int txtMsg = 2131165201;
			
			// aapt resource value: 0x7f08000f
			public const int txtName = 2131165199;
			
			// aapt resource value: 0x7f080047
			public const int txtRollout = 2131165255;
			
			// aapt resource value: 0x7f08002c
			public const int y1_l1 = 2131165228;
			
			// aapt resource value: 0x7f08002d
			public const int y1_l2 = 2131165229;
			
			// aapt resource value: 0x7f08002e
			public const int y2_l1 = 2131165230;
			
			// aapt resource value: 0x7f08002f
			public const int y2_l2 = 2131165231;
			
			// aapt resource value: 0x7f080030
			public const int y3_l1 = 2131165232;
			
			// aapt resource value: 0x7f080031
			public const int y3_l2 = 2131165233;
			
			// aapt resource value: 0x7f080040
			public const int yt = 2131165248;
			
			// aapt resource value: 0x7f07004c
			public const int presStageGo = 2131165260;
			
			// aapt resource value: 0x7f07004d
			public const int imgTwitter = 2131165261;
			
			// aapt resource value: 0x7f07004e
			public const int imgFacebook = 2131165262;
			
			// aapt resource value: 0x7f07004f
			public const int imgYoutube = 2131165263;
			
			// aapt resource value: 0x7f070050
			public const int menu_about = 2131165264;
			
			// aapt resource value: 0x7f070051
			public const int menu_settings = 2131165265;
			
			// aapt resource value: 0x7f070052
			public const int menu_feedback = 2131165266;
			
			// aapt resource value: 0x7f070053
			public const int feedback_btnOk = 2131165267;
			
			// aapt resource value: 0x7f070054
			public const int feedback_btnCancel = 2131165268;
			
			// aapt resource value: 0x7f070055
			public const int feedback_txtName = 2131165269;
			
			// aapt resource value: 0x7f070056
			public const int feedback_txtEmail = 2131165270;
			
			// aapt resource value: 0x7f070057
			public const int feedback_txtMessage = 2131165271;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int About = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int Feedback = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int LaneChoice = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int Main = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int Settings = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int UserMenu = 2130903045;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu
		{
			
			// aapt resource value: 0x7f080000
			public const int Main = 2131230720;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			// aapt resource value: 0x7f040008
			public const int dtlink = 2130968584;
			
			// aapt resource value: 0x7f040004
			public const int lblCancel = 2130968580;
			
			// aapt resource value: 0x7f040003
			public const int lblOK = 2130968579;
			
			// aapt resource value: 0x7f040002
			public const int lblVersion = 2130968578;
			
			// aapt resource value: 0x7f040005
			public const int mnuLblAbout = 2130968581;
			
			// aapt resource value: 0x7f040007
			public const int mnuLblFeedback = 2130968583;
			
			// aapt resource value: 0x7f040006
			public const int mnuLblSettings = 2130968582;
			
			// aapt resource value: 0x7f040009
			public const int app_url = 2130968585;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f060000
			public const int Theme_Splash = 2131099648;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
