/*
 * Restores saved progress from PlayerPrefs at scene start: the game totals at once, then, at the
 * end of the frame, every barn and patch slot by its position under the Barn and Patch parents.
 * Nothing is restored when no "Coin" key exists, so a first run keeps the scene defaults.
 */
using UnityEngine;
using System.Collections;
using System;

public class Load : MonoBehaviour
{
    public GameObject Barn;
    public GameObject Patch;
    GameManager game;

    // Use this for initialization
    void Start()
    {
        game = GameManager.instance;

        // Coin is the only key checked; the other totals fall back to the PlayerPrefs default of 0
        // if absent.
        if (PlayerPrefs.HasKey("Coin"))
        {
            LoadGameManager();
            StartCoroutine(LoadBarn());
            StartCoroutine(LoadPatch());
        }
    }

    void LoadGameManager()
    {
        game.coin = PlayerPrefs.GetInt("Coin");
        game.level = PlayerPrefs.GetInt("Level");
        game.experience = PlayerPrefs.GetInt("Experience");
        game.hasexperience = PlayerPrefs.GetInt("Hasexperience");
    }

    IEnumerator LoadBarn()
    {
        // Waiting for the end of the first frame lets Start run on the barns and patches before
        // their Load methods are called.
        yield return new WaitForEndOfFrame();
        //load barn
        for (int i = 0; i < Barn.transform.childCount; i++)
        {
            GameObject _barn = Barn.transform.GetChild(i).gameObject;
            //produce new Barn
            if (PlayerPrefs.HasKey("BarnIsState" + i) && bool.Parse(PlayerPrefs.GetString("BarnIsState" + i)))
            {
                //IsState
                _barn.GetComponent<Barn>().isState = bool.Parse(PlayerPrefs.GetString("BarnIsState" + i));
                //name
                _barn.gameObject.name = PlayerPrefs.GetString("BarnName" + i);
                //timeStart
                _barn.GetComponent<Barn>().timeStart = System.DateTime.Parse(PlayerPrefs.GetString("BarnTimeStart" + i));
                //timeEnd
                _barn.GetComponent<Barn>().timeEnd = System.DateTime.Parse(PlayerPrefs.GetString("BarnTimeEnd" + i));
                _barn.GetComponent<Barn>().spantime = PlayerPrefs.GetInt("BarnSpan" + i);
                // Load runs last because it reads timeStart and spantime, set just above, to
                // decide the state and animation.
                _barn.GetComponent<Barn>().Load(PlayerPrefs.GetString("BarnState" + i));
            }
        }

    }

    IEnumerator LoadPatch()
    {
        yield return new WaitForEndOfFrame();
        //load patch
        for (int i = 0; i < Patch.transform.childCount; i++)
        {
            //Foreach Patch1,Patch2,Patch3,Patch4,Patch5
            GameObject patchParent = Patch.transform.GetChild(i).gameObject;
            for (int j = 0; j < patchParent.transform.childCount; j++)
            {
                //Open patch
                GameObject patch = patchParent.transform.GetChild(j).gameObject;
                //get script
                Pacth scriptP = patch.GetComponent<Pacth>();
                //load
                if (PlayerPrefs.HasKey("PatchIsPatch" + i + "." + j) && bool.Parse(PlayerPrefs.GetString("PatchIsPatch" + i + "." + j)))
                {
                    scriptP.isPatch = bool.Parse(PlayerPrefs.GetString("PatchIsPatch" + i + "." + j));
                    scriptP.namePath = PlayerPrefs.GetString("PatchNamePatch" + i + "." + j);
                    scriptP.timeStart = System.DateTime.Parse(PlayerPrefs.GetString("PatchTimeStart" + i + "." + j));
                    scriptP.spanTime = PlayerPrefs.GetFloat("PatchSpanTime" + i + "." + j);
                    string sPatch = PlayerPrefs.GetString("PatchStatePatch" + i + "." + j);
                    string sFood = PlayerPrefs.GetString("PatchStateFood" + i + "." + j);
                    string sFruit = PlayerPrefs.GetString("PatchStateFruit" + i + "." + j);
                    string sDecorate = PlayerPrefs.GetString("PatchStateDecorate" + i + "." + j);
                    scriptP.Load(sPatch, sFood, sFruit, sDecorate);
                }
            }
        }
    }
}
