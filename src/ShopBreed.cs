/*
 * Runs the barn shop and feeding. ConfirmBarn or ConfirmAnimal remembers the target barn, and
 * BuildBarn and EatAnimal act on it, so one of them must run first. BuildBarn maps each pen name
 * to a price. ConfirmCoin then either pays through GameManager, adding 10 experience, or plays a
 * sound and shows the not-enough dialog at the barn.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopBreed : MonoSingleton<ShopBreed>
{
    public GameObject[] panelFeed;
    public GameObject dialogmessage;
    GameObject go;
    GameManager game;

    void Start()
    {
      
        game = MonoSingleton<GameManager>.instance;
    }

    //ADD Barn
    public void ConfirmBarn(GameObject barn)
    {
        go = barn.gameObject;

    }
    public void BuildBarn(string nameC)
    {
        // An unknown pen name does nothing.
        switch(nameC)
        {
            case "Chuongga":
                ConfirmCoin(250,nameC);
                break;
            case "Chuongbo":
                ConfirmCoin(500, nameC);
               break;
            case "Chuonglon":
                ConfirmCoin(750, nameC);
               break;
            case "Chuongtho":
                ConfirmCoin(1000, nameC);
                break;
            case "Chuongcuu":
                ConfirmCoin(1500, nameC);
                break;
            case "Chuongde":
                ConfirmCoin(2000, nameC);
                break;
        }
    }
    void ConfirmCoin(int _coin, string nameC)
    {
        // Having exactly the price is enough: 250 coins builds "Chuongga" and leaves 0.
        if (MonoSingleton<GameManager>.instance.coin >= _coin)
        {
            game.IncreaseCoinAndExperience(-_coin,10,go.gameObject);
            go.GetComponent<Barn>().BuildBarn(nameC);
         }
        else
        {
            MonoSingleton<AudioManager>.instance.HetVang();
            dialogmessage.gameObject.SetActive(true);
            dialogmessage.transform.position = go.transform.position;

        }
    }
    //Feed
    public void ConfirmAnimal(GameObject barn)
    {
        go = barn.gameObject;
        // Maps the barn's GameObject name to a feed panel index from 0 to 5; any other name leaves
        // the panels as they were.
        switch (go.gameObject.name)
        {
            case "Chuongga":
                 ShowFeedAnimal(0);
                break;
            case "Chuongbo":
                ShowFeedAnimal(1);
                break;
            case "Chuonglon":
                ShowFeedAnimal(2);
                break;
            case "Chuongtho":
                ShowFeedAnimal(3);
                break;
            case "Chuongcuu":
                ShowFeedAnimal(4);
                break;
            case "Chuongde":
                ShowFeedAnimal(5);
                break;
        }
    }
    /// <summary>
    /// Only panel i is usable: its first child overlay is hidden and its Button enabled, while the
    /// other five show the overlay and are disabled. panelFeed needs at least six entries.
    /// </summary>
    void ShowFeedAnimal(int i)
    {
        for(int a = 0; a < 6; a++)
        {
            if (i == a)
            {
                panelFeed[a].transform.GetChild(0).gameObject.SetActive(false);
                panelFeed[a].GetComponent<Button>().enabled = true;

            }
            else
            {
                panelFeed[a].transform.GetChild(0).gameObject.SetActive(true);
                panelFeed[a].GetComponent<Button>().enabled = false;
            }
                
        }
    }
    public void EatAnimal(int time)
    {
        // Feeds the barn last remembered by ConfirmBarn or ConfirmAnimal.
        go.GetComponent<Barn>().EatFoodAnimal(time);
    }
}
