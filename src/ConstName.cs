/*
 * Gathers the game's fixed string keys in one place, so other code can refer to them by name
 * instead of retyping the text. The class has no methods or state. Its members are compile-time
 * constants, read as ConstName.X without any instance or scene object.
 */
using UnityEngine;

/// <summary>
/// It derives from MonoBehaviour but adds no behaviour, so nothing here depends on it being
/// attached to a GameObject.
/// </summary>
public class ConstName : MonoBehaviour {
	
	/// <summary>
	/// A const value is copied into each caller when that caller is compiled. Code that compares
	/// against these keys must use the exact lowercase spelling shown. The sixty-five values are
	/// all distinct, so no two names share a key.
	/// </summary>
	public const string HOP_THU = "hopthu";
	public const string PATCH1 = "patch1";
	public const string PATCH2 = "patch2";
	public const string CHAU_HOA = "chauhoa";
	public const string RAO_TRAI1 = "raotrai1";
	public const string RAO_TRAI2 = "raotrai2";
	public const string RAO_TRAI3 = "raotrai3";
	public const string RAO_TRAI4 = "raotrai4";
	public const string RAO_PHAI1 = "raophai1";
	public const string RAO_PHAI2 = "raophai2";
	public const string RAO_PHAI3 = "raophai3";
	public const string RAO_PHAI4 = "raophai4";
	public const string NGUOI_GO = "nguoigo";
	public const string THAC_NUOC = "thacnuoc";
	public const string GHE = "ghe";
	/// <summary>
	/// Spellings are not uniform: some multi-word keys keep underscores, as here, while others such
	/// as "cayxanh" are joined. Look up the exact value rather than building a key from the
	/// pattern.
	/// </summary>
	public const string DA_NAU = "da_nau";
	public const string DA_DEN = "da_den";
	public const string DA_MAU = "da_mau";
	public const string COT_DEN = "cot_den";
	public const string COT_TRANG_TRI = "cot_trang_tri";
	public const string DONG_ROM = "dongrom";
	public const string CAU_VONG = "cauvong";
	public const string HO_NUOC = "honuoc";
	public const string DEN_PHO1 = "denpho1";
	public const string DEN_PHO2 = "denpho2";
	public const string HOA1 = "hoa1";
	public const string CHAU_HOA2 = "chauhoa2";
	public const string PATCH3 = "patch3";
	public const string LO_COT = "locot";
	public const string GIENG = "gieng";
	public const string HOM_QUA = "homqua";
	public const string GAU = "gau";
	public const string SOI = "soi";
	public const string COT_TRU1 = "cottru1";
	public const string BANG = "bang";
	public const string CAY_KHO = "caykho";
	public const string CAY = "cay";
	public const string BE_BOI = "beboi";
	public const string COT_TRU2 = "cottru2";
	public const string CAY_THONG = "caythong";
	public const string DAI_NUOC = "dainuoc";
	public const string CAY_XANH = "cayxanh";
	public const string CAY_DO = "caydo";
	public const string CAY_XUONG_RONG = "cayxuongrong";
	public const string CAY_MAM = "caymam";
	public const string HOME1 = "home1";
	public const string HOME2 = "home2";
	public const string PATCH4 = "patch4";
	public const string MO = "mo";
	/// <summary>
	/// Another underscored key. "cay" is also a separate, shorter key, so any match on it must be
	/// exact and not by prefix.
	/// </summary>
	public const string CAY_DUA = "cay_dua";
	public const string TAO = "tao";
	public const string CAM = "cam";
	public const string LE = "le";
	public const string SIM = "sim";
	public const string O_NIU = "oniu";
	public const string LUA_MI = "luami";
	public const string NGO = "ngo";
	public const string HUONG_DUONG1 = "huongduong1";
	public const string HUONG_DUONG2 = "huongduong2";
	public const string BAP_CAI = "bapcai";
	public const string HANH = "hanh";
	public const string SUP_LO = "suplo";
	public const string CA_ROT = "carot";
	public const string BI_NGO = "bingo";
	public const string DAO = "dao";

	

}
