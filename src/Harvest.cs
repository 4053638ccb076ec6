using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pays coin and experience for a harvest, keyed by barn or crop name.
/// </summary>
public class Harvest : MonoSingleton<Harvest> {

	GameManager game;

	void Start () 
	{
		game = GameManager.instance;
	}
	//thu vu thi Dan so
	public void ConfirmHavest(GameObject go,string nameG)
	{
		switch(nameG)
		{
		//Barn
		case Const.CHUONG_GA:
			game.IncreaseCoinAndExperice(24,50,go);
			break;
		case Const.CHUONG_BO:
			game.IncreaseCoinAndExperice(35,70,go);
			break;
		case Const.CHUONG_LON:
			game.IncreaseCoinAndExperice(45,90,go);
			break;
		case Const.CHUONG_THO:
			game.IncreaseCoinAndExperice(60,120,go);
			break;
		case Const.CHUONG_CUU:
			game.IncreaseCoinAndExperice(70,150,go);
			break;
		case Const.CHUONG_DE:
			game.IncreaseCoinAndExperice(90,170,go);
			break;
		//Vegetable
		case "luami":
			game.IncreaseCoinAndExperice(12,24,go);
			break;
		case "ngo":
			game.IncreaseCoinAndExperice(20,29,go);
			break;
		case "huongduong1":
			game.IncreaseCoinAndExperice(30,40,go);
			break;
		case "huongduong2":
			game.IncreaseCoinAndExperice(40,70,go);
			break;
		case "bapcai":
			game.IncreaseCoinAndExperice(60,110,go);
			break;
		case "hanh":
			game.IncreaseCoinAndExperice(80,150,go);
			break;
		case "suplo":
			game.IncreaseCoinAndExperice(90,170,go);
			break;
		case "carot":
			game.IncreaseCoinAndExperice(100,200,go);
			break;
		case "bingo":
			game.IncreaseCoinAndExperice(120,230,go);
			break;
		case "dao":
			game.IncreaseCoinAndExperice(150,250,go);
			break;
		case "tao":
			game.IncreaseCoinAndExperice(16,29,go);
			break;
		case "cam":
			game.IncreaseCoinAndExperice(20,40,go);
			break;
		case "le":
			game.IncreaseCoinAndExperice(35,70,go);
			break;
		case "sim":
			game.IncreaseCoinAndExperice(45,90,go);
			break;
		case "oniu":
			game.IncreaseCoinAndExperice(55,110,go);
			break;
        // Building a patch costs 1 coin and gives 1 experience.
        case "MakePatch":
            game.IncreaseCoinAndExperice(-1, 1, go);
            break;
		}
	}
}
