/*
 * Unlocks shop buttons for the player's level, read from the GameManager singleton. ShowBoard
 * checks thresholds 2 to 22 one after another, and each threshold the level reaches adds a group
 * of buttons from the four arrays. Each group goes to ProcessShow, which enables the Button and
 * hides its "Panel" child. Nothing is locked again, so calling ShowBoard a second time only
 * reapplies the same changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowBoardShop : MonoSingleton<ShowBoardShop> {
	public GameObject[] decorateShop;
	public GameObject[] foodShop;
	public GameObject[] fruitShop;
	public GameObject[] barnShop;
	GameManager game;
	void Start(){
		// game is set in Start, so ShowBoard needs Start to have run first.
		game = MonoSingleton<GameManager>.instance;
	}

	public void ShowBoard(){
		// These are separate ifs, not else-ifs, so a level-3 player runs the level-2 and level-3
		// blocks and unlocks 6 + 5 = 11 buttons.
		if (game.level >= 2) {
			GameObject[] button = new GameObject[] {decorateShop[0],decorateShop[1],decorateShop[2],decorateShop[3],fruitShop[0],
				barnShop [0]};
			ProcessShow (button);
		}

		if (game.level >= 3) {
			GameObject[] button = new GameObject[] {decorateShop[4],decorateShop[5],decorateShop[6],decorateShop[7],foodShop[0]};
			ProcessShow (button);
		}

		if (game.level >= 4) {
			GameObject[] button = new GameObject[]{decorateShop[8],decorateShop[9],foodShop[1],fruitShop[1]};
			ProcessShow (button);
		}

		if (game.level >= 5) {
			GameObject[] button = new GameObject[]{decorateShop[10],decorateShop[11],foodShop[2],barnShop[1]};
			ProcessShow (button);
		}

		if (game.level >= 6) {
			// decorateShop[45] and [46] unlock at levels 6 and 15, while [44] waits until level
			// 22. An index is read only when its block runs, so the array needs 46 entries by
			// level 6 and 47 by level 15.
			GameObject[] button = new GameObject[] {decorateShop[12],decorateShop[13],decorateShop[45],foodShop[3],fruitShop[2]};
			ProcessShow (button);
		}

		if (game.level >= 7) {
			GameObject[] button = new GameObject[] {decorateShop[14],decorateShop[15],barnShop[2]};
			ProcessShow (button);
		}

		if(game.level >= 8){
			GameObject[] button = new GameObject[] {decorateShop[16],decorateShop[17],foodShop[4]};
			ProcessShow (button);
		}

		if(game.level >= 9){
			GameObject[] button = new GameObject[] {decorateShop[18],decorateShop[19],foodShop[5],fruitShop[3],barnShop[3]};
			ProcessShow (button);
		}

		if (game.level >= 10) {
			GameObject[] button = new GameObject[] {decorateShop [20],decorateShop[21],fruitShop[4]};
			ProcessShow (button);
		}

		if (game.level >= 11) {
			GameObject[] button = new GameObject[] {decorateShop[22],decorateShop[23],foodShop[6],barnShop[4]};
			ProcessShow (button);
		}

		if (game.level >= 12) {
			GameObject[] button = new GameObject[] {decorateShop[24],decorateShop[25],foodShop[7]};
			ProcessShow (button);
		}

		if (game.level >= 13) {
			GameObject[] button = new GameObject[] {decorateShop[26],decorateShop[27],barnShop[5]};
			ProcessShow (button);
		}

		if (game.level >= 14) {
			GameObject[] button = new GameObject[] {decorateShop[28],decorateShop[29]};
			ProcessShow (button);
		}

		if (game.level >= 15) {
			GameObject[] button = new GameObject[] {decorateShop[30],decorateShop[31],decorateShop[46]};
			ProcessShow (button);
		}

		if (game.level >= 16) {
			GameObject[] button = new GameObject[] {decorateShop[32],decorateShop[33]};
			ProcessShow (button);
		}

		if (game.level >= 17) {
			GameObject[] button = new GameObject[] {decorateShop[34],decorateShop[35]};
			ProcessShow (button);
		}

		if (game.level >= 18) {
			GameObject[] button = new GameObject[] {decorateShop[36],decorateShop[37]};
			ProcessShow (button);
		}

		if (game.level >= 19) {
			GameObject[] button = new GameObject[] {decorateShop[38],decorateShop[39]};
			ProcessShow (button);
		}

		if (game.level >= 20) {
			GameObject[] button = new GameObject[] {decorateShop[40],decorateShop[41]};
			ProcessShow (button);
		}

		if (game.level >= 21) {
			GameObject[] button = new GameObject[] {decorateShop[42],decorateShop[43]};
			ProcessShow (button);
		}

		if (game.level >= 22) {
			GameObject[] button = new GameObject[] {decorateShop[44]};
			ProcessShow (button);
		}
	}

	/// <summary>
	/// Every entry needs a Button component and a direct child named "Panel"; without that child
	/// the lookup gives null and the .gameObject access fails.
	/// </summary>
	private void ProcessShow(GameObject[] button){
		for (int i = 0; i < button.Length; i++) {
			button [i].GetComponent<Button> ().enabled = true;
			button [i].transform.FindChild ("Panel").gameObject.SetActive (false);			
		}

	}
}
