/*
 * Turns a harvested item's name into a reward pair passed to GameManager together with the item's
 * object; names not listed give nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Harvest : MonoSingleton<Harvest> {

	GameManager game;

	void Start () 
	{
		game = GameManager.instance;
	}
	//thu vu thi Dan so
	public void ConfirmHarvest(GameObject go,string nameG)
	{
		// Barn names come from Const, and crop names must match exactly as written, case included.
		switch(nameG)
		{
		//Barn
		case Const.CHUONG_GA:
			// Chuongga passes the pair 24 and 50; the barn pairs rise down this list, ending at 90
			// and 170 for Chuongde.
			game.IncreaseCoinAndExperience(24,50,go);
			break;
		case Const.CHUONG_BO:
			game.IncreaseCoinAndExperience(35,70,go);
			break;
		case Const.CHUONG_LON:
			game.IncreaseCoinAndExperience(45,90,go);
			break;
		case Const.CHUONG_THO:
			game.IncreaseCoinAndExperience(60,120,go);
			break;
		case Const.CHUONG_CUU:
			game.IncreaseCoinAndExperience(70,150,go);
			break;
		case Const.CHUONG_DE:
			game.IncreaseCoinAndExperience(90,170,go);
			break;
		//Vegetable
		case "luami":
			game.IncreaseCoinAndExperience(12,24,go);
			break;
		case "ngo":
			game.IncreaseCoinAndExperience(20,29,go);
			break;
		case "huongduong1":
			game.IncreaseCoinAndExperience(30,40,go);
			break;
		case "huongduong2":
			game.IncreaseCoinAndExperience(40,70,go);
			break;
		case "bapcai":
			game.IncreaseCoinAndExperience(60,110,go);
			break;
		case "hanh":
			game.IncreaseCoinAndExperience(80,150,go);
			break;
		case "suplo":
			game.IncreaseCoinAndExperience(90,170,go);
			break;
		case "carot":
			game.IncreaseCoinAndExperience(100,200,go);
			break;
		case "bingo":
			game.IncreaseCoinAndExperience(120,230,go);
			break;
		case "dao":
			game.IncreaseCoinAndExperience(150,250,go);
			break;
		case "tao":
			// A second run of crops starts low again, rising from 16 and 29 here to 55 and 110.
			game.IncreaseCoinAndExperience(16,29,go);
			break;
		case "cam":
			game.IncreaseCoinAndExperience(20,40,go);
			break;
		case "le":
			game.IncreaseCoinAndExperience(35,70,go);
			break;
		case "sim":
			game.IncreaseCoinAndExperience(45,90,go);
			break;
		case "oniu":
			game.IncreaseCoinAndExperience(55,110,go);
			break;
        case "MakePatch":
            // MakePatch passes -1 with 1, the only case with a negative first value.
            game.IncreaseCoinAndExperience(-1, 1, go);
            break;
		}
	}
}
