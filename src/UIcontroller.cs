/*
 * Opens and closes the game's shop and item panels, and the exit prompt. Each Show method resets
 * selections where needed, displays the board, grows its panel and stores it in go. ExitPanel and
 * Exit then shrink that stored panel.
 */
using UnityEngine;

public class UIcontroller : MonoSingleton<UIcontroller> {

	public GameObject panelDecorate;
    public GameObject panelFood;
	public GameObject panelFruit;
	public GameObject panelBarn,panelAnimal, panelDelete, panelShop;
	public GameObject panelSelectItem;
    public GameObject panelExit;
	GameObject go;
	Save save;
	ShowBoardShop board;

	/// <summary>
	/// isBlock is true while a shop panel is open, and Start sets it true as well.
	/// </summary>
	public bool isBlock, isMove, isExit;
	
	void Start () {
		save = Save.instance;
		board = ShowBoardShop.instance;
		isBlock = true;
		isMove = true;
	}

    void Update()
    {
        // The game is saved as soon as Escape opens the exit panel. Because the panel is then
        // active, holding the key does not repeat this.
        if (Input.GetKey(KeyCode.Escape) && !panelExit.gameObject.activeSelf)
        {
            MyAdvertisement.ShowFullNormal();
            save.SaveGame();
            panelExit.SetActive(true);
        }
        
    }
    /// <summary>
    /// Quits without saving again, relying on the save done when the panel opened.
    /// </summary>
    public void YesSaveGame()
    {
        Application.Quit();
    }

    public void NoSaveGame()
    {
        isExit = false;
        panelExit.SetActive(false);
    }

	#region Show Panel
	/// <summary>
	/// The order matters. Earlier selections are cleared before the panel opens, and go is stored
	/// last so that ExitPanel or Exit can shrink this panel.
	/// </summary>
	public void ShowPanelDecorate () {
        UIData._Instance.ShowAd();
        MyAdvertisement.ShowBanner();
        GameManager.instance.ConfirmClearSprite();
        Decorate.instance.ClearSprite();
        AudioManager.instance.Click1();
        board.ShowBoard();
		panelDecorate.SetActive(true);
		panelDecorate.GetComponent<ScalePanelShop>().state= ScalePanelShop.StateScale.Sbig;
		HideShop();
		isBlock = true;
		go = panelDecorate.gameObject;
	}
	
	public void ShowPanelFruit () {
        UIData._Instance.ShowAd();
        MyAdvertisement.ShowBanner();
        GameManager.instance.ConfirmClearSprite();
        Decorate.instance.ClearSprite();
        AudioManager.instance.Click1();
        board.ShowBoard();
		panelFruit.SetActive(true);
		panelFruit.GetComponent<ScalePanelShop>().state= ScalePanelShop.StateScale.Sbig;
		HideShop();
		isBlock = true;
		go = panelFruit.gameObject;
	}
	/// <summary>
	/// Unlike the other panels, this one does not show the UIData ad or clear selections.
	/// </summary>
	public void ShowFood () {
        MyAdvertisement.ShowBanner();
        AudioManager.instance.Click2();
        board.ShowBoard();
        panelFood.SetActive(true);
        panelFood.GetComponent<ScalePanelShop>().state = ScalePanelShop.StateScale.Sbig;
        HideShop();
        isBlock = true;
        go = panelFood.gameObject;
    }
	
	public void ShowBarn () {
        UIData._Instance.ShowAd();
        MyAdvertisement.ShowBanner();
        GameManager.instance.ConfirmClearSprite();
        Decorate.instance.ClearSprite();
        AudioManager.instance.Click2();
        board.ShowBoard();
		panelBarn.SetActive(true);
		panelBarn.GetComponent<ScalePanelShop>().state = ScalePanelShop.StateScale.Sbig;
		HideShop();
		isBlock = true;
		go = panelBarn.gameObject;
	}
	
	/// <summary>
	/// This panel does not call board.ShowBoard.
	/// </summary>
	public void ShowPanelFeedFood() {
        MyAdvertisement.ShowBanner();
        AudioManager.instance.Click2();
		panelAnimal.SetActive(true);
		panelAnimal.GetComponent<ScalePanelShop>().state = ScalePanelShop.StateScale.Sbig;
		HideShop();
		isBlock = true;
		go = panelAnimal.gameObject;
	}
	
	#endregion

	#region Shop

	public void HideShop () {
		panelShop.SetActive(false);
		panelDelete.SetActive(false);
	}

	public void ShowShop () {
        UIData._Instance.ShowAd();
        panelDelete.SetActive(true);
		panelShop.SetActive(true);
	}

	#endregion

	#region SelectItem
	public void ShowSelectItem () {
        UIData._Instance.ShowAd();
        AudioManager.instance.Click1();
        panelSelectItem.SetActive(true);
		HideShop();
	}

	/// <summary>
	/// go must already be set by a Show method. This shrinks that panel and returns to item
	/// selection.
	/// </summary>
	public void ExitPanel () {
        MyAdvertisement.HideBanner();
        go.GetComponent<ScalePanelShop>().state = ScalePanelShop.StateScale.Ssmall;
		isBlock = false;
		ShowSelectItem();
	}
	/// <summary>
	/// This does the same as ExitPanel but returns to the shop with its delete panel.
	/// </summary>
	public void Exit () {
        MyAdvertisement.HideBanner();
        go.GetComponent<ScalePanelShop>().state = ScalePanelShop.StateScale.Ssmall;
		isBlock = false;
		ShowShop();
	}

	/// <summary>
	/// Closes item selection and reopens the shop.
	/// </summary>
	public void ExitSelectItem () {
        MyAdvertisement.HideBanner();
        AudioManager.instance.Click1();
        panelSelectItem.SetActive(false);
		ShowShop();
	}
	#endregion
}
