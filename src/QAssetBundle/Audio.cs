/*
 * Holds, as compile-time string constants, the name of the "audio" bundle and the names of the
 * assets listed under it, so code can write Audio.AUDIO_EAT instead of a typed literal. Nothing
 * here holds state or runs logic: every member is a public const read through the type name. The
 * first nine entries carry an audio_ or effect_ prefix. The long remainder is a character-ordered
 * run of short lowercase names, most ending in a digit from 1 to 4, plus single letters and a few
 * suffixed variants.
 */
namespace QAssetBundle
{
	using UnityEngine;
	using UnityEngine.UI;
	using DG.Tweening;

	/// <summary>
	/// These are const rather than static readonly, so the C# compiler copies each value into every
	/// calling assembly. After a value is edited here, each project that uses it must be rebuilt,
	/// or it keeps the old string. Being const also lets these names serve as case labels in a
	/// switch statement.
	/// </summary>
	public class Audio
	{
				/// <summary>
				/// BundleName is the one constant whose value is not its own field name lowercased.
				/// Every other entry follows that rule: for example, AUDIO_EAT holds "audio_eat"
				/// and LǛ4 holds "lǜ4". Rename a field and its value together so that a value can
				/// still be read off its name.
				/// </summary>
				public const string BundleName = "audio";
		/// <summary>
		/// All values are lowercase. String == and the default String.Equals compare ordinally and
		/// case-sensitively, so a string such as "Audio_Eat" would not equal AUDIO_EAT under them.
		/// </summary>
		public const string AUDIO_BGMAIN = "audio_bgmain";
		public const string AUDIO_COLLISIONBALL = "audio_collisionball";
		public const string AUDIO_COLLISIONBARRIER = "audio_collisionbarrier";
		public const string AUDIO_EAT = "audio_eat";
		public const string AUDIO_FAILURE = "audio_failure";
		public const string AUDIO_PRESS = "audio_press";
		public const string AUDIO_SHOOT = "audio_shoot";
		public const string AUDIO_VICTORY = "audio_victory";
		/// <summary>
		/// Effect uses the same effect_ prefix for its own entries, so the prefix alone does not
		/// say which bundle a name belongs to; identify an asset by the pair of BundleName and
		/// name.
		/// </summary>
		public const string EFFECT_KEYSOUND = "effect_keysound";
		/// <summary>
		/// From here on, entries are sorted by character code and grouped by first letter, and each
		/// group opens with the bare letter (A, B, C and so on up to Z). The letters I, O, U and V
		/// open no group. To keep the order, insert a new name where its characters sort; for
		/// example, "bao2" comes before "bei1" because 'a' precedes 'e'.
		/// </summary>
		public const string A = "a";
		public const string AI1 = "ai1";
		public const string AI2 = "ai2";
		public const string B = "b";
		public const string BA3 = "ba3";
		public const string BA4 = "ba4";
		public const string BAO2 = "bao2";
		public const string BEI1 = "bei1";
		public const string BEI4 = "bei4";
		public const string BEN1 = "ben1";
		public const string BEN4 = "ben4";
		public const string BENG1 = "beng1";
		public const string BI4 = "bi4";
		public const string BIAN4 = "bian4";
		public const string BIN1 = "bin1";
		public const string BIN4 = "bin4";
		public const string BING1 = "bing1";
		public const string BING4 = "bing4";
		public const string BO2 = "bo2";
		public const string BO4 = "bo4";
		public const string C = "c";
		public const string CAN1 = "can1";
		public const string CAN2 = "can2";
		public const string CAN3 = "can3";
		public const string CAN4 = "can4";
		public const string CANG1 = "cang1";
		public const string CANG2 = "cang2";
		public const string CAO1 = "cao1";
		public const string CAO2 = "cao2";
		public const string CE4 = "ce4";
		public const string CEN1 = "cen1";
		public const string CENG2 = "ceng2";
		public const string CHA1 = "cha1";
		public const string CHA4 = "cha4";
		public const string CHAI1 = "chai1";
		public const string CHAN1 = "chan1";
		public const string CHAN2 = "chan2";
		public const string CHAN3 = "chan3";
		public const string CHAN4 = "chan4";
		public const string CHANG1 = "chang1";
		public const string CHANG2 = "chang2";
		public const string CHANG3 = "chang3";
		public const string CHANG4 = "chang4";
		public const string CHAO1 = "chao1";
		public const string CHAO2 = "chao2";
		public const string CHE4 = "che4";
		public const string CHEN1 = "chen1";
		public const string CHEN2 = "chen2";
		public const string CHEN4 = "chen4";
		public const string CHENG1 = "cheng1";
		public const string CHENG2 = "cheng2";
		public const string CHI2 = "chi2";
		public const string CHI3 = "chi3";
		public const string CHI4 = "chi4";
		public const string CHONG1 = "chong1";
		public const string CHONG2 = "chong2";
		public const string CHONG4 = "chong4";
		public const string CHU3 = "chu3";
		public const string CHU4 = "chu4";
		public const string CHUAN1 = "chuan1";
		public const string CHUAN2 = "chuan2";
		public const string CHUAN4 = "chuan4";
		public const string CHUANG1 = "chuang1";
		public const string CHUANG4 = "chuang4";
		public const string CHUI1 = "chui1";
		public const string CHUO4 = "chuo4";
		public const string CI2 = "ci2";
		public const string CI3 = "ci3";
		public const string CI4 = "ci4";
		public const string CONG2 = "cong2";
		public const string CU4 = "cu4";
		public const string CUAN1 = "cuan1";
		public const string CUAN2 = "cuan2";
		public const string CUAN4 = "cuan4";
		public const string CUI1 = "cui1";
		public const string CUO4 = "cuo4";
		public const string D = "d";
		public const string DA1 = "da1";
		public const string DA2 = "da2";
		public const string DAI1 = "dai1";
		public const string DAI4 = "dai4";
		public const string DAN1 = "dan1";
		public const string DAN4 = "dan4";
		public const string DANG1 = "dang1";
		public const string DANG4 = "dang4";
		public const string DAO3 = "dao3";
		public const string DAO4 = "dao4";
		public const string DE2 = "de2";
		/// <summary>
		/// DE_PINGSHENG sits between DE2 and DEI3 because, by character code, '2' sorts before '_'
		/// and '_' sorts before 'i'. The same rule places HUO_PINGSHENG after HUO4 and
		/// ZHE_PINGSHENG between ZHE2 and ZHEN1.
		/// </summary>
		public const string DE_PINGSHENG = "de_pingsheng";
		public const string DEI3 = "dei3";
		public const string DI1 = "di1";
		public const string DI2 = "di2";
		public const string DI4 = "di4";
		public const string DIAO4 = "diao4";
		public const string DING1 = "ding1";
		public const string DING4 = "ding4";
		public const string DOU3 = "dou3";
		public const string DOU4 = "dou4";
		public const string DU4 = "du4";
		public const string DUO2 = "duo2";
		public const string E = "e";
		/// <summary>
		/// E_3声 and E_4声 are the only entries whose identifiers and values contain a non-ASCII
		/// ideograph. C# accepts such letters in identifiers, but the file must stay in an encoding
		/// such as UTF-8 that keeps the character; otherwise both the name and the stored string
		/// change.
		/// </summary>
		public const string E_3声 = "e_3声";
		public const string E_4声 = "e_4声";
		public const string F = "f";
		public const string FEN1 = "fen1";
		public const string FEN2 = "fen2";
		public const string FEN4 = "fen4";
		public const string FENG1 = "feng1";
		public const string FENG2 = "feng2";
		public const string FENG4 = "feng4";
		public const string G = "g";
		public const string GAN3 = "gan3";
		public const string GANG3 = "gang3";
		public const string GEN1 = "gen1";
		public const string GENG1 = "geng1";
		public const string GENG4 = "geng4";
		public const string GONG1 = "gong1";
		public const string GONG4 = "gong4";
		public const string GUAN1 = "guan1";
		public const string GUAN4 = "guan4";
		public const string H = "h";
		public const string HAI2 = "hai2";
		public const string HANG2 = "hang2";
		public const string HAO2 = "hao2";
		public const string HAO4 = "hao4";
		public const string HE1 = "he1";
		public const string HE2 = "he2";
		public const string HE4 = "he4";
		public const string HEN2 = "hen2";
		public const string HENG2 = "heng2";
		public const string HENG4 = "heng4";
		public const string HONG1 = "hong1";
		public const string HONG3 = "hong3";
		public const string HONG4 = "hong4";
		public const string HU2 = "hu2";
		public const string HUA2 = "hua2";
		public const string HUA4 = "hua4";
		public const string HUAN2 = "huan2";
		public const string HUANG3 = "huang3";
		public const string HUANG4 = "huang4";
		public const string HUN2 = "hun2";
		public const string HUN4 = "hun4";
		public const string HUO2 = "huo2";
		public const string HUO4 = "huo4";
		/// <summary>
		/// This is one of three _PINGSHENG entries, and like E_3声, E_4声 and the single letters it
		/// has no trailing digit. Code that splits a name into letters and a final digit from 1 to
		/// 4 has to handle these entries on their own.
		/// </summary>
		public const string HUO_PINGSHENG = "huo_pingsheng";
		public const string J = "j";
		public const string JI1 = "ji1";
		public const string JI3 = "ji3";
		public const string JI4 = "ji4";
		public const string JIA1 = "jia1";
		public const string JIA3 = "jia3";
		public const string JIA4 = "jia4";
		public const string JIAN1 = "jian1";
		public const string JIAN4 = "jian4";
		public const string JIANG1 = "jiang1";
		public const string JIANG4 = "jiang4";
		public const string JIAO3 = "jiao3";
		public const string JIE3 = "jie3";
		public const string JIE4 = "jie4";
		public const string JIN1 = "jin1";
		public const string JIN3 = "jin3";
		public const string JIN4 = "jin4";
		public const string JING1 = "jing1";
		public const string JING3 = "jing3";
		public const string JING4 = "jing4";
		public const string JUAN3 = "juan3";
		public const string JUAN4 = "juan4";
		public const string JUE2 = "jue2";
		public const string K = "k";
		public const string KA3 = "ka3";
		public const string KONG1 = "kong1";
		public const string KONG4 = "kong4";
		public const string L = "l";
		public const string LA4 = "la4";
		public const string LAN3 = "lan3";
		public const string LAO3 = "lao3";
		public const string LAO4 = "lao4";
		public const string LEI2 = "lei2";
		public const string LEI3 = "lei3";
		public const string LEI4 = "lei4";
		public const string LIANG4 = "liang4";
		public const string LIE4 = "lie4";
		public const string LIN2 = "lin2";
		public const string LIN3 = "lin3";
		public const string LIN4 = "lin4";
		public const string LING2 = "ling2";
		public const string LING3 = "ling3";
		public const string LING4 = "ling4";
		public const string LONG2 = "long2";
		public const string LONG3 = "long3";
		public const string LOU4 = "lou4";
		public const string LU4 = "lu4";
		public const string LUAN3 = "luan3";
		public const string LUO4 = "luo4";
		/// <summary>
		/// LÜE4 and NÜE4 use the single character ü (U+00FC), while LǛ4 uses ǜ (U+01DC), a
		/// different single character. An ordinal comparison treats each as one code point, so a
		/// name typed with a plain u, or with ü built from u plus a combining mark, will not equal
		/// these values.
		/// </summary>
		public const string LÜE4 = "lüe4";
		/// <summary>
		/// "lǜ4" sorts after "lüe4" because U+01DC is above U+00FC, and both sort after every
		/// plain-u name such as "luo4".
		/// </summary>
		public const string LǛ4 = "lǜ4";
		public const string M = "m";
		public const string MA1 = "ma1";
		public const string MAI2 = "mai2";
		public const string MAN2 = "man2";
		public const string MEN2 = "men2";
		public const string MENG1 = "meng1";
		public const string MENG2 = "meng2";
		public const string MENG3 = "meng3";
		public const string MIN2 = "min2";
		public const string MING2 = "ming2";
		public const string MO2 = "mo2";
		public const string MO3 = "mo3";
		public const string MO4 = "mo4";
		public const string MU2 = "mu2";
		public const string N = "n";
		public const string NAN2 = "nan2";
		public const string NAN4 = "nan4";
		public const string NIANG4 = "niang4";
		public const string NIN2 = "nin2";
		public const string NING2 = "ning2";
		public const string NING4 = "ning4";
		public const string NUAN3 = "nuan3";
		public const string NUO4 = "nuo4";
		/// <summary>
		/// NÜE4 ends the N group for the same reason: ü sorts above every ASCII letter, so it
		/// follows "nuo4".
		/// </summary>
		public const string NÜE4 = "nüe4";
		public const string P = "p";
		public const string PAN2 = "pan2";
		public const string PANG4 = "pang4";
		public const string PEN1 = "pen1";
		public const string PEN4 = "pen4";
		public const string PENG1 = "peng1";
		public const string PI4 = "pi4";
		public const string PIAN2 = "pian2";
		public const string PIN2 = "pin2";
		public const string PING2 = "ping2";
		public const string PO1 = "po1";
		public const string PU1 = "pu1";
		public const string PU4 = "pu4";
		public const string Q = "q";
		public const string QI2 = "qi2";
		public const string QIA3 = "qia3";
		public const string QIANG2 = "qiang2";
		public const string QIANG3 = "qiang3";
		public const string QIAO1 = "qiao1";
		public const string QIAO3 = "qiao3";
		public const string QIE1 = "qie1";
		public const string QIE2 = "qie2";
		public const string QIE4 = "qie4";
		public const string QIN1 = "qin1";
		public const string QIN2 = "qin2";
		public const string QIN4 = "qin4";
		public const string QING1 = "qing1";
		public const string QING2 = "qing2";
		public const string QING4 = "qing4";
		public const string QU1 = "qu1";
		public const string QU3 = "qu3";
		public const string QUAN1 = "quan1";
		public const string QUE4 = "que4";
		public const string R = "r";
		public const string RAN3 = "ran3";
		public const string RAO3 = "rao3";
		public const string REN2 = "ren2";
		public const string REN4 = "ren4";
		public const string RENG2 = "reng2";
		public const string RONG2 = "rong2";
		public const string RUAN3 = "ruan3";
		public const string RUO4 = "ruo4";
		/// <summary>
		/// S is the largest group; the SH names sit between SEN1 and SI1 because 'h' sorts between
		/// 'e' and 'i'.
		/// </summary>
		public const string S = "s";
		public const string SA4 = "sa4";
		public const string SAI1 = "sai1";
		public const string SAI4 = "sai4";
		public const string SAN3 = "san3";
		public const string SAN4 = "san4";
		public const string SANG1 = "sang1";
		public const string SANG4 = "sang4";
		public const string SAO1 = "sao1";
		public const string SE4 = "se4";
		public const string SEN1 = "sen1";
		public const string SHA1 = "sha1";
		public const string SHA4 = "sha4";
		public const string SHAI1 = "shai1";
		public const string SHAI4 = "shai4";
		public const string SHAN1 = "shan1";
		public const string SHAN4 = "shan4";
		public const string SHANG1 = "shang1";
		public const string SHANG4 = "shang4";
		public const string SHAO1 = "shao1";
		public const string SHAO3 = "shao3";
		public const string SHAO4 = "shao4";
		public const string SHE2 = "she2";
		public const string SHE3 = "she3";
		public const string SHE4 = "she4";
		public const string SHEN1 = "shen1";
		public const string SHEN4 = "shen4";
		public const string SHENG1 = "sheng1";
		public const string SHENG3 = "sheng3";
		public const string SHENG4 = "sheng4";
		public const string SHI1 = "shi1";
		public const string SHI2 = "shi2";
		public const string SHI4 = "shi4";
		public const string SHOU1 = "shou1";
		public const string SHOU3 = "shou3";
		public const string SHU2 = "shu2";
		public const string SHU3 = "shu3";
		public const string SHU4 = "shu4";
		public const string SHUAI1 = "shuai1";
		public const string SHUAI4 = "shuai4";
		public const string SHUAN1 = "shuan1";
		public const string SHUANG1 = "shuang1";
		public const string SHUI4 = "shui4";
		public const string SHUN3 = "shun3";
		public const string SHUO1 = "shuo1";
		public const string SHUO4 = "shuo4";
		public const string SI1 = "si1";
		public const string SI4 = "si4";
		public const string SOU1 = "sou1";
		public const string SOU3 = "sou3";
		public const string SU2 = "su2";
		public const string SU4 = "su4";
		public const string SUAN1 = "suan1";
		public const string SUI4 = "sui4";
		public const string SUN3 = "sun3";
		public const string SUO1 = "suo1";
		public const string T = "t";
		public const string TAN2 = "tan2";
		public const string TI2 = "ti2";
		public const string TIAO1 = "tiao1";
		public const string TIAO2 = "tiao2";
		public const string TIAO3 = "tiao3";
		public const string TU3 = "tu3";
		public const string TU4 = "tu4";
		public const string W = "w";
		public const string WEN4 = "wen4";
		public const string WENG4 = "weng4";
		public const string WU4 = "wu4";
		public const string X = "x";
		public const string XI4 = "xi4";
		public const string XIA4 = "xia4";
		public const string XIAN1 = "xian1";
		public const string XIAN3 = "xian3";
		public const string XIANG1 = "xiang1";
		public const string XIANG2 = "xiang2";
		public const string XIANG4 = "xiang4";
		public const string XIAO1 = "xiao1";
		public const string XIE3 = "xie3";
		public const string XIE4 = "xie4";
		public const string XIN1 = "xin1";
		public const string XIN4 = "xin4";
		public const string XING1 = "xing1";
		public const string XING2 = "xing2";
		public const string XING3 = "xing3";
		public const string XING4 = "xing4";
		public const string XUAN2 = "xuan2";
		public const string XUAN4 = "xuan4";
		public const string XUE1 = "xue1";
		public const string XUE4 = "xue4";
		public const string Y = "y";
		public const string YAN1 = "yan1";
		public const string YAN4 = "yan4";
		public const string YAO1 = "yao1";
		public const string YAO4 = "yao4";
		public const string YE4 = "ye4";
		public const string YIN1 = "yin1";
		public const string YIN2 = "yin2";
		public const string YIN3 = "yin3";
		public const string YING1 = "ying1";
		public const string YING2 = "ying2";
		public const string YING3 = "ying3";
		public const string YING4 = "ying4";
		public const string Z = "z";
		public const string ZA1 = "za1";
		public const string ZAI1 = "zai1";
		public const string ZAI3 = "zai3";
		public const string ZAI4 = "zai4";
		public const string ZAN1 = "zan1";
		public const string ZAN3 = "zan3";
		public const string ZAN4 = "zan4";
		public const string ZANG1 = "zang1";
		public const string ZANG4 = "zang4";
		public const string ZAO1 = "zao1";
		public const string ZAO3 = "zao3";
		public const string ZAO4 = "zao4";
		public const string ZE2 = "ze2";
		public const string ZEN3 = "zen3";
		public const string ZENG1 = "zeng1";
		public const string ZENG4 = "zeng4";
		public const string ZHA1 = "zha1";
		public const string ZHA2 = "zha2";
		public const string ZHAI1 = "zhai1";
		public const string ZHAN1 = "zhan1";
		public const string ZHAN3 = "zhan3";
		public const string ZHAN4 = "zhan4";
		public const string ZHANG1 = "zhang1";
		public const string ZHANG3 = "zhang3";
		public const string ZHANG4 = "zhang4";
		public const string ZHAO1 = "zhao1";
		public const string ZHAO2 = "zhao2";
		public const string ZHAO3 = "zhao3";
		public const string ZHAO4 = "zhao4";
		public const string ZHE1 = "zhe1";
		public const string ZHE2 = "zhe2";
		public const string ZHE_PINGSHENG = "zhe_pingsheng";
		public const string ZHEN1 = "zhen1";
		public const string ZHEN3 = "zhen3";
		public const string ZHEN4 = "zhen4";
		public const string ZHENG1 = "zheng1";
		public const string ZHENG3 = "zheng3";
		public const string ZHENG4 = "zheng4";
		public const string ZHI4 = "zhi4";
		public const string ZHONG1 = "zhong1";
		public const string ZHONG3 = "zhong3";
		public const string ZHONG4 = "zhong4";
		public const string ZHOU4 = "zhou4";
		public const string ZHU1 = "zhu1";
		public const string ZHU2 = "zhu2";
		public const string ZHU3 = "zhu3";
		/// <summary>
		/// ZHUAN1 through ZHUANG4 fall between ZHU3 and ZHUI4 because "zhua" sorts after "zhu3"
		/// ('a' is above '3') and before "zhui" ('a' is below 'i').
		/// </summary>
		public const string ZHUAN1 = "zhuan1";
		public const string ZHUAN3 = "zhuan3";
		public const string ZHUAN4 = "zhuan4";
		public const string ZHUANG1 = "zhuang1";
		public const string ZHUANG4 = "zhuang4";
		public const string ZHUI4 = "zhui4";
		public const string ZHUO2 = "zhuo2";
		public const string ZI4 = "zi4";
		public const string ZONG1 = "zong1";
		public const string ZONG4 = "zong4";
		public const string ZOU4 = "zou4";
		public const string ZU1 = "zu1";
		public const string ZU2 = "zu2";
		public const string ZU3 = "zu3";
		public const string ZUAN1 = "zuan1";
		public const string ZUAN4 = "zuan4";
		/// <summary>
		/// ZUI4 is the last entry. A new name belongs after it only if it sorts above "zui4" by
		/// character code; otherwise place it earlier to keep the list ordered.
		/// </summary>
		public const string ZUI4 = "zui4";
	}
}
