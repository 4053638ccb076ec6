/*
 * Holds the plant-shop selection that Pacth reads on a tap. state picks what tapping an empty plot
 * does, and nameObject, time, price and size carry the chosen item. PlantFood works differently:
 * it acts on the plot registered through KnowObject and starts its growth with a fixed number of
 * minutes per crop.
 */
using UnityEngine;

public class ShopPlant : MonoSingleton<ShopPlant>
{
    public enum StatePlant { None,Decorate,Fruit,Delete}
    public StatePlant state;
    public string nameObject;
    public float time;
    public int size;
    public int price;
    GameObject food;
    EffectSprite effect;
	void Start () {
        effect = MonoSingleton<EffectSprite>.instance;
	}
    public void KnowObject(GameObject go)
    {
        food = go.gameObject;
    }
    /// <summary>
    /// Returns to plain-plot mode and clears the previews held by GameManager and Decorate.
    /// </summary>
    public void PlantPatch()
    {
        state = StatePlant.None;
        MonoSingleton<GameManager>.instance.ConfirmClearSprite();
        MonoSingleton<Decorate>.instance.ClearSprite();
    }
    /// <summary>
    /// Times are in minutes, so "bapcai" at 120 takes two hours. An unknown name plays only the
    /// sound. KnowObject must have set food first.
    /// </summary>
    public void PlantFood(string nameFood)
    {
        MonoSingleton<AudioManager>.instance.StartPlant();
        switch (nameFood)
        {
            case "luami":
                food.GetComponent<Pacth>().ProcessPlantFood(nameFood,1f);
                break;
            case "ngo":
                food.GetComponent<Pacth>().ProcessPlantFood(nameFood,5f);
                break;
            case "huongduong1":
                food.GetComponent<Pacth>().ProcessPlantFood(nameFood,20f);
                break;
            case "huongduong2":
                food.GetComponent<Pacth>().ProcessPlantFood(nameFood,45f);
                break;
            case "bapcai":
                food.GetComponent<Pacth>().ProcessPlantFood(nameFood,120f);
                break;
            case "hanh":
                food.GetComponent<Pacth>().ProcessPlantFood(nameFood,300f);
                break;
            case "suplo":
                food.GetComponent<Pacth>().ProcessPlantFood(nameFood,420f);
                break;
            case "carot":
                food.GetComponent<Pacth>().ProcessPlantFood(nameFood,540f);
                break;
            case "bingo":
                food.GetComponent<Pacth>().ProcessPlantFood(nameFood,720f);
                break;
            case "dao":
                food.GetComponent<Pacth>().ProcessPlantFood(nameFood, 840f);
                break;
        }
    }
    /// <summary>
    /// The growth time comes separately through SetTimeFruit, and Pacth.ChangedSpriteEnd reads it
    /// as time.
    /// </summary>
    public void PlantFruit(string nameFruit)
    {
        nameObject = nameFruit;
        state = StatePlant.Fruit;
    }
    public void SetTimeFruit(int timeFruit)
    {
        time = timeFruit;
    }
    public void SEtPrice(int priceDecorate)
    {
        price = priceDecorate;
    }
    public void  PlantDecorate(string nameDecorate)
    {
        nameObject = nameDecorate;
        state = StatePlant.Decorate;
    }
    public void SetSize(int sizeDecorate)
    {
        size = sizeDecorate;
    }
    /// <summary>
    /// In this mode the next tap on an occupied plot clears it.
    /// </summary>
    public void Delete()
    {
        state = StatePlant.Delete;
    }
	
}
