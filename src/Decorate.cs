/*
 * Places decorations on patches. The first affordable tap on a patch selects it and spawns a
 * size-matched probe under EventSize. The probe calls IsCheck to show a preview, and a second tap
 * on the same patch commits it through EventSize.EndDecorate and the patch's DecorateEnd. Tapping
 * another patch hides the previous unconfirmed preview before starting over.
 */
using UnityEngine;

public class Decorate : MonoSingleton<Decorate> 
{

	public GameObject EventSize;
	public GameObject dialogMessage;
	public Sprite[] sprite;


	bool isCheck;

    /// <summary>
    /// Patch currently selected for decoration; it stays null until the first affordable tap.
    /// </summary>
    GameObject patch;

	ShopPlant plant;
	// Use this for initialization
	void Start () {
		plant = ShopPlant.instance;
	}
	//load
	public void Load(GameObject patch,string nameP)
	{
		// nameP must parse as an integer index into sprite, e.g. "2" selects sprite[2]; a
		// non-numeric string throws FormatException.
		patch.GetComponent<SpriteRenderer>().sprite = sprite[System.Int32.Parse(nameP)];
	}
	//Decorate
	public void PlantDecorate(GameObject go)
	{
		//neu khong trang tri
        if (patch == null)
        {
            // Affordable means coin is at least the price, so an exactly equal amount passes.
            if (GameManager.instance.coin >= plant.price)
            {
                // The old probe is cleared first so that EventSize holds a single child, which the
                // confirm branch reads as child 0.
                DestroyEventSize();
                patch = go.gameObject;
                //neu du
                GameObject prefab = Instantiate(Resources.Load("Prefabs/DecorateSize" + plant.size)) as GameObject;
                prefab.transform.position = go.transform.position;
                prefab.transform.parent = EventSize.transform;
            }
            else
            {
				AudioManager.instance.HetVang();
                //dialog khong du tien
                dialogMessage.gameObject.SetActive(true);
                dialogMessage.transform.position = go.transform.position;
            }
        }
        else if (patch == go)
        {
            //huy..bien event size
            EventSize.transform.GetChild(0).GetComponent<EventSize>().EndDecorate();
            //huy
            patch.GetComponent<Pacth>().DecorateEnd();
			AudioManager.instance.StartBuild ();
        }
        else
        {
            // stupid algorithm
            if (!patch.GetComponent<Pacth>().isPatch)
            {
                //clear come event size
                patch.GetComponent<SpriteRenderer>().enabled = false;
            }

            if (GameManager.instance.coin >= plant.price)
            {
                DestroyEventSize();
                patch = go.gameObject;
                //neu du
                GameObject prefab = Instantiate(Resources.Load("Prefabs/DecorateSize" + plant.size)) as GameObject;
                prefab.transform.position = go.transform.position;
                prefab.transform.parent = EventSize.transform;
            }
            else
            {
				AudioManager.instance.HetVang();
                //remind khong du tien
                dialogMessage.gameObject.SetActive(true);
                dialogMessage.transform.position = go.transform.position;
            }
        }
	}
	public void ClearSprite()
	{
		if (patch != null)
        {
            if (!patch.GetComponent<Pacth>().isPatch)
            {
                patch.GetComponent<SpriteRenderer>().enabled = false;
            }
		}
    }
	public void IsCheck(GameObject eventSize)
	{
		eventSize.gameObject.SetActive(false);
		patch.GetComponent<SpriteRenderer>().enabled = true;
		patch.GetComponent<SpriteRenderer>().sprite = sprite[System.Int32.Parse(plant.nameObject)];
		patch.gameObject.tag = "Decorate";
		patch.GetComponent<Pacth>().namePath = plant.nameObject;
		// Half alpha marks this as a preview until the second tap on the same patch commits it.
		patch.gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
	}
	public void DestroyEventSize()
	{
		//destroy
		if(EventSize.transform.childCount>0)
		{
			Destroy(EventSize.transform.GetChild(0).gameObject);

		}
	}
}
