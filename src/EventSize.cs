/*
 * Trigger probe for a decoration footprint. It counts overlapping patches whose renderer is off,
 * first to ask Decorate for a preview and, after EndDecorate, to mark those patches as decorated.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventSize : MonoSingleton<EventSize> {

	bool isCheck;
	Decorate decorate;
	ShopPlant plant;
	int count;
	// Use this for initialization
	void Start () 
	{
		decorate = Decorate.instance;
		plant = ShopPlant.instance;
		count = 0;
	}
	//hoan thien trang tri
	public void EndDecorate()
	{
		gameObject.SetActive(true);
		isCheck=true;
		// Reactivating the object fires trigger enters again for every patch it overlaps, so the
		// count has to restart from zero.
		count = 0;
	}
	private void OnTriggerEnter2D(Collider2D other)
	{
		//neu ko trang tri
        if (!isCheck)
        {
            //neu o nay ko
            if (!other.gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                count++;
                if (plant.size == 1)
                {
                    decorate.IsCheck(gameObject);
                }
                else if (count == plant.size)
                {
                    decorate.IsCheck(gameObject);
                }
            }
        }
        else
        {
            if (!other.gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                count++;
                //Patch transform part in event size to decorate
                other.gameObject.GetComponent<Pacth>().sPatch = Pacth.StatePatch.Decorate;
                other.gameObject.GetComponent<Pacth>().sDecorate = Pacth.StateDecorate.IsNull;
                other.gameObject.GetComponent<Pacth>().isPatch = true;
                // The anchor patch was re-enabled by Decorate.IsCheck and is not counted, so a
                // size 4 footprint finishes after three others.
                if (count == plant.size - 1)
                {
                    Destroy(gameObject);
                }
            }
        }
	}
}
