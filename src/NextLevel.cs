/*
 * Level-up popup: ShowStar sets UIcontroller's isBlock and isMove, which Barn's tap handler
 * checks, shows the level, plays "Star" and requests a full-screen ad after 1.5 seconds; Destroy
 * clears both flags and hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextLevel : MonoBehaviour
{
    public void ShowStar(int level)
    {
        UIcontroller.instance.isBlock = true;
        UIcontroller.instance.isMove = true;
        gameObject.transform.GetChild(6).GetComponent<Text>().text = "" + level;
        GetComponent<Animator>().Play("Star");

        Invoke("ShowQuangCao", 1.5f);
    }
    void ShowQuangCao()
    {
        //quang cao toan man
        MyAdvertisement.ShowFullNormal();
    }
    public void Destroy()
    {
        UIcontroller.instance.isBlock = false;
        UIcontroller.instance.isMove = false;
        gameObject.SetActive(false);
    }

}
