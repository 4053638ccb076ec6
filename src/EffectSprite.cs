/*
 * Pulsing icon that starts hidden and, while it is shown, swaps its image each frame to match the
 * current ShopPlant state.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectSprite : MonoSingleton<EffectSprite> 
{
	public Sprite [] fruit;
	public Sprite []decorate;
	public Sprite delete;
	public GameObject sprite;
	float scale;
	float step;
	ShopPlant plant;

	// Use this for initialization
	void Start () 
	{
		plant = ShopPlant.instance;
		scale = 1;
		step=0.002f;
		gameObject.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () {
		// Scale bounces between 0.7 and 1 in steps of 0.002, roughly 150 frames in each direction.
		scale=scale+step;
		if(scale>=1)
			step=-0.002f;
		if(scale<=0.7f)
			step=0.002f;
		sprite.gameObject.transform.localScale=new Vector3(scale,scale,scale);
		if(gameObject.activeSelf)
		{
			if(plant.state==ShopPlant.StatePlant.Decorate)
			{
				// plant.nameObject must parse as an integer index into decorate.
				sprite.GetComponent<Image>().sprite=decorate[int.Parse(plant.nameObject)];
			}
			if(plant.state==ShopPlant.StatePlant.Fruit)
			{
				sprite.GetComponent<Image>().sprite=fruit[0];
			}
			if(plant.state==ShopPlant.StatePlant.Delete)
			{
				sprite.GetComponent<Image>().sprite=delete;
			}
		}
	}
}
