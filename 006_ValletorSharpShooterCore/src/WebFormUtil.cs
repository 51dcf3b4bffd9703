/*
 * Produces random substrings of a Chinese or an English text and defines the exception that form
 * actions throw. Each text is loaded on first use from a dictionary file under the PropertyService
 * data directory and then cached. If loading throws, a built-in constant is cached instead.
 */
using System;
using System.Text;
using System.Threading;
using System.IO;

namespace Valletor.SharpShooter.Core
{
	public class WebFormUtil
	{
		/// <summary>
		/// Fallback Chinese text, used only when dict-cn.txt cannot be read; it contains no
		/// separators.
		/// </summary>
		const string defaultCnString  = "郑尚武在喉咙口里应了声是转头看看北边闪动着的夜幕听听夜空中滚动着的炮击声带着两名战士迅速整理了一下装备一前二后互相掩护着向山头摸去在敌情不明的这个夜晚行军路线上的每个山头都要经过一番搜索切实控制住后才能让连队主力通行对一支迂回部队来说绝对不能遭遇敌军的突然袭击甚至是合围黑暗的山体湮没了三个人的身影带着其他人拖后五十多米跟随的副连长王安国只能去看山脊线上的透空区注夜间地形地物与夜空之间呈现剪影的地方称为透空区当那里有动静时他才能下达进一步的命令郑尚武和两名战士接近了山脊线他打出等待的手势看两名战士迅速在各自位置上做出警戒射击的姿势就采用持枪匍匐的姿势小心前进山脊线等于透空区透空区等于黑夜中敌我双方重点警戒观察的地方目前郑尚武必须通过透空区而敌人是否存在在哪个方位是否注视着这段山脊线作出射击准备这些危机只能通过娴熟而缓慢的匍匐前进动作来消弭郑尚武吸了一口大气脑子里蓦地浮现出父母的身影也在隐约中听到击中自己身体的枪声这是幻觉是在疲劳过度紧张万分的时候产生的幻觉也是让人失去斗志的幻觉他抬手把军帽的帽檐转到脑后贴着一丛低矮的灌木尽量让自己融进灌木的阴影蠕动着身体慢慢地爬过山脊线这才将这座山头的南坡景象收在眼底野芭蕉林竹林和不知名的植物掩映着山脚一条露出模糊痕迹的土路在黑沉沉的无月夜色中郑尚武只能依靠鉴别植被线的轮廓和走向来辨识出这条土路的存在劳土公路郑尚武的大脑一下兴奋起来原来部队与这条公路之间只隔两个山头确定附近没有敌情瞿瞿几声昆虫叫后两名战士也学着副班长的模样贴着树根越过山脊线冲锋枪手曾庆立即趴在地上潜听步枪手张勇则掏出了蒙着红布的手电向着山体的方向扭亮了一起观看郑尚武手中的小幅地图对照山形地势粗略估计附近几座山头的标高后郑尚武基本可以确定763高地就是自己身处的山头部队在高地上完全能够用火力封锁劳土公路却不知为何敌军没有在此设防至少班哨应该派出一两个吧他又仔细打量南边一里远处的山头地图上没有标示那山头的高度通过目测却可以肯定那山头比763还高那么几米敌军可能据守在那个山头郑尚武三两下收好地图张勇也收起了手电附近肯定有敌人你回去请连长组织对高地的全面搜索郑尚武用右肘拐了一下趴在身边的张勇有动静潜听的曾庆用似乎在胸腔里滚动的声音通报着在旱季山地丛林中夜间侦察的主要手段就是潜听郑尚武将耳朵贴在地面上落进他耳朵里的有张勇匍匐着沿原路返回的悉索声也有隐约的谈话声和铁镐挖掘声当然最大的动静是北边传来的爆炸声不久张勇带着王安国摸了上来郑尚武把声音压在喉咙口汇报道连副我猜想这里就是763对面山头上才有敌军的警戒阵地北边的动静让对面的敌人慌了神说话的声音很大正在赶修工事发现游动哨没王安国用比郑尚武更低的音量询问着";
		/// <summary>
		/// Fallback English text for when dict-en.txt cannot be read; its words run together
		/// without spaces, so snippets may split words.
		/// </summary>
		const string defaultEnString = "Thisstoryisbasedonrealhistoricaleventsthatoccurredduringthe5thcenturyBCItsaperiodbetweenwhatsknownastheSpringandAutumnperiodandtheWarringKingdomsperiodChinawasyettobeunitedundertheFirstEmperorThesocalledHanracedidntexistyetChinawasdividedintobigandsmallkingdomsdukedomsandcountieswhichwarredwitheachotherconstantlyItallstartedwhenthekingofChuhsleptwithhissonsfianceeBadmoveforanyeraThekingnowfearedthathissonwillturnagainsthimThefearwasfannedintoactionbytheallegationsofanambitiousministerwhowantedtodestroythecrownprincesfactionTheresultingpurgedestroyedmanyclansandfamiliesOneofthefamilyalmostperipheraltothewholethingwastheHouseofWuTheyoungestsonWuTzuShiescapedandvowedbloodyvengeanceAfteralonganddangerousjourneythroughseveralkingdomsunwillingtohelphearrivedatthenewlyfoundedkingdomofWuNotheChinesecharactersfortheWuinWuTzuShiisactuallydifferentfromthecharacterWuintheWukingdomHehelpedPrinceHoLutoassassinatehiscousinthekinginaconvolutedpowerstruggleThenhebuiltupthekingdomofWufromabarelycivilizedkingdomtoamodernkingdomwiththebesttrainedarmyintheknownworldSunTzuwhowrotetheimmortalArtofWarservedinWuatthistimeWhenWuTzuShiwasreadyhemanagedtoconvinceKingHoLutoinvadeChuhAtthetimeChuhwasasuperpowerandWuwasanupstartkingdombuttheupstartkingdommanagedtodestroyChuhsarmyutterlyUnfortunatelyWuTzushisvengeancewashollowTheobjectofhisvengeancehadalreadydiedseveralyearsagoInhisrageWuTzuShiexhumedthebodyofthedeadkingandfloggedituntilitfelltopiecesThekingdomofWuproveditselfincapableofabsorbingthefarlargerkingdomofChuhsoWuTzuShihadtotakehisarmybacktoWuThenHoLubeganaseriesofwarstoestablishhegemonyovertherestofChinaItsinoneofthosewarswhenheranintothekingdomofYuehTheYuehpeoplewasthenevenmoreprimitivethenWuwasafewdecadesagobuttheyweregreatfightersTheywereruledbyKingKouChiangInapitchbattleKingHoLuwasstruckbyapoisonarrowanddiedHoLussonFuChaibecamekingHewasintentonavenginghisfatherApersonalguardwasorderedtoremindhimofthisfactperiodicallybysayingFuChaididyouforgettoavengethedeathofyourfatherFuChaithenralliedhisarmyanddestroyedthearmyofYuehKingKouChiangbecameaprisonerofFuChaiforseveralyearsHoweverFuChaiwasnotabrutalmanInsteadofannexingthekingdomofYuehandturningKouChiangintoaslavehereleasedKouChiangafterextractinganoathoffealtyfromthekingofYuehUnfortunatelythatgestureofmercywascompletelylostonKingKouChiangKouChianglikeWuTzuShiandFuChaibeforehimwaspossessedbytheburningdesiretoavengethewrongsdonehimKouChianghiredtwowisemenfromthekingdomofChuhOneofthemwasFengLitheotherwasWenChungThetwobegantobuildupthebarbarickingdomofYuehsoonedaytheirkingcouldchallengethepowerofWuManylegendsareassociatedwiththisperiodofhistoryOneofthelegendswasthelegendoftheYuehMaidenStoryAfteryou";
		
		
		/// <summary>
		/// Null means the text is not loaded yet; once set, a cached text is never reloaded for the
		/// life of the process.
		/// </summary>
		private static string _RandCnString = null;
		private static string _RandEnString = null;
		
		static string RandEnString {
			get { 
				if(_RandEnString == null) {
					// The bare catch turns any exception from reading the file into the fallback
					// constant, so this getter does not throw.
					try{
						_RandEnString = GetStringFromFile(ICSharpCode.Core.PropertyService.DataDirectory 
						                                                     + @"\resources\dict-en.txt");
					}catch {
						_RandEnString = defaultEnString;
					}
				}
				
				return _RandEnString; 
			}
		}
		
		static string RandCnString {
			get { 
				if(_RandCnString == null) {
					// Same load-or-fallback rule as RandEnString, using dict-cn.txt.
					try{
					_RandCnString = GetStringFromFile(ICSharpCode.Core.PropertyService.DataDirectory 
					                                                     + @"\resources\dict-cn.txt");
					}catch {
						_RandCnString = defaultCnString;
					}
				}
				
				return _RandCnString; 
			}
		}
		
		/// <summary>
		/// Joins all lines with no separator, so line breaks vanish: lines "ab" and "cd" yield
		/// "abcd". An empty file yields an empty string, which is cached as is.
		/// </summary>
		static string GetStringFromFile(string filename) {
			string[] lines = File.ReadAllLines(filename);
			StringBuilder sb = new StringBuilder();
			
			foreach(string s in lines) {
				sb.Append(s);
			}
			
			return sb.ToString();
		}
		
		/// <summary>
		/// The start offset, held in the variable end, is drawn from [0, Length - 1 - length). For
		/// a 1000-character text and length 10, offsets run 0..988, so the last character is never
		/// included. If length exceeds Length - 1, Next gets a negative bound and throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static string GetRandCnString(int length) {
			// GetRandInt seeds a fresh Random from the clock on each call, and this pause spaces
			// those constructions apart.
			Thread.Sleep(10);
			int end = WebFormUtil.GetRandInt(0, WebFormUtil.RandCnString.Length - 1 - length);
			return WebFormUtil.RandCnString.Substring(end, length);
		}
		
		/// <summary>
		/// Returns a value in [start, end) from a newly built Random. In .NET Framework its
		/// parameterless constructor seeds from the clock, so calls that get the same seed return
		/// the same number. Throws if end is less than start.
		/// </summary>
		public static int GetRandInt(int start, int end) {
			Random r = new Random();
			Thread.Sleep(1);
			return  r.Next(start, end);
		}
		
		/// <summary>
		/// Same offset rule and limits as GetRandCnString, applied to the English text.
		/// </summary>
		public static string GetRandEnString(int length) {
			Thread.Sleep(10);
			int end = WebFormUtil.GetRandInt(0, WebFormUtil.RandEnString.Length - 1 - length);
			return WebFormUtil.RandEnString.Substring(end, length);
		}
	};

	
	
	/// <summary>
	/// Thrown when a form step cannot be carried out, for example when AnchorAction finds no
	/// anchor. The two-argument constructor keeps the cause as InnerException.
	/// </summary>
	public class WebFormExecption : Exception {
		public WebFormExecption(string message) : base(message) {
			
		}
		
		public WebFormExecption(string message, Exception inner) : base(message, inner) {
			
		}
	}
}
