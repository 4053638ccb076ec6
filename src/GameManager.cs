/*
 * Holds the player's coin, level and experience and refreshes the HUD from them every frame. It
 * runs a two-tap selection on Pacth objects and handles rewards and level-ups.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoSingleton<GameManager> {


	public Text _Coin, _Level;
	public int coin, level, experience, hasexperience;
	public GameObject slide;
	public GameObject star;
	public Toggle toggle;
	GameObject objectClick;

	// Use this for initialization

	void Start () {
		UIData._Instance.ShowAd();
		
		// Only a stored value of exactly 1 turns the toggle on. A missing key defaults to 0, which
		// means off. An object named "Toggle" must exist in the scene.
		if (PlayerPrefs.GetInt("toggle",0) != 1) {
			GameObject.Find("Toggle").GetComponent<Toggle>().isOn = false;
		} else GameObject.Find("Toggle").GetComponent<Toggle>().isOn = true;
	}
	
	// Update is called once per frame
	void Update () {
		_Coin.text = "" + coin;
		_Level.text = "" + level;
		// Fills the bar by the fraction of experience earned. For example, 150 of 300 sets the x
		// scale to 0.5.
		slide.transform.localScale = new Vector2((float)experience / hasexperience, 1);
	}
	/// <summary>
	/// The first tap remembers an object. Tapping it again confirms the build. Tapping a different
	/// object resets the old one and selects the new one.
	/// </summary>
	public void ConfirmGameObject(GameObject go) {
		if (objectClick == null) {
			objectClick = go.gameObject;
		} else if (objectClick == go) {
			go.GetComponent<Pacth>().ChangedSpriteEnd(true);
			AudioManager.instance.StartBuild();
		} else {
			objectClick.GetComponent<Pacth>().ChangedSpriteEnd(false);
			objectClick = go.gameObject;
		}
	}
	public void ConfirmClearSprite () {
		// Patch objects keep their sprite here. Other objects are reset.
		if (objectClick != null && !objectClick.GetComponent<Pacth>().isPatch) {
			objectClick.GetComponent<Pacth>().ChangedSpriteEnd(false);
		}
	}

	public void SubtractCoin (int _coin) {
		coin = coin - _coin;
	}

	public void IncreaseCoinAndExperience (int gold, int _experience, GameObject go) {
		coin = coin + gold;
		experience = experience + _experience;
		GameObject popup = Instantiate(Resources.Load("Prefabs/Coin")) as GameObject;
		popup.transform.position = go.transform.position;
		popup.GetComponent<Coin>().CalculateCoin(gold,_experience);
		// Any experience beyond the threshold is discarded. For example, 280+50 against 300 gives
		// a level up, experience 0, and a next threshold of 600.
		if (experience >= hasexperience) {
			level++;
			experience = 0;
			hasexperience += 300;
			AudioManager.instance.QuaMan();
			star.gameObject.SetActive(true);
			star.gameObject.GetComponent<NextLevel>().ShowStar(level);
		}
	}
}
