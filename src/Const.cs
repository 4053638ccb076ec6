/*
 * Pairs each barn name with the animal name whose animator Barn loads; Barn.CheckSprite and
 * Harvest.ConfirmHarvest switch on the barn names.
 */
using UnityEngine;

public class Const : MonoBehaviour {
	public const string CHUONG_GA="Chuongga";
	public const string CHUONG_BO="Chuongbo";
	public const string CHUONG_LON="Chuonglon";
	public const string CHUONG_THO="Chuongtho";
	public const string CHUONG_CUU="Chuongcuu";
	public const string CHUONG_DE="Chuongde";

	public const string GA="Ga";
	public const string BO="Bo";
	public const string LON="Lon";
	public const string THO="Tho";
	public const string CUU="Cuu";
	public const string DE="De";
}
