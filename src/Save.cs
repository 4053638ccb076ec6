/*
 * Keeps game progress in PlayerPrefs. Start writes GameManager's coin, level and experience, then
 * two coroutines wait for the end of the frame and give each barn and plot an id from its place in
 * the hierarchy. SaveDataBarn and SaveDataPatch rewrite the GameManager values plus one object's
 * fields under keys suffixed with that id, then flush them with PlayerPrefs.Save.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Save : MonoSingleton<Save>
{
    /// <summary>
    /// Each direct child of Barn carries a Barn component; each child of Patch is a group whose own
    /// children carry Pacth.
    /// </summary>
    public GameObject Barn;
    public GameObject Patch;
    void Awake()
    {
    }
    void Start()
    {
      
        SaveGame();
    }
    public void SaveGame()
    {
        SaveGameManager();
        StartCoroutine(SaveBarn());
        StartCoroutine(SavePatch());
    }
    void SaveGameManager()
    {
        //Coin
        
        PlayerPrefs.SetInt("Coin",MonoSingleton<GameManager>.instance.coin);
        PlayerPrefs.SetInt("Level",MonoSingleton<GameManager>.instance.level);
        PlayerPrefs.SetInt("Experience",MonoSingleton<GameManager>.instance.experience);
        PlayerPrefs.SetInt("Hasexperience",MonoSingleton<GameManager>.instance.hasexperience);
        PlayerPrefs.Save();
        
    }
    /// <summary>
    /// Only assigns ids: the i-th barn gets "i", which becomes the suffix of its keys.
    /// </summary>
    IEnumerator SaveBarn()
    {
        yield return new WaitForEndOfFrame();
        for(int i = 0; i < Barn.transform.childCount; i++)
        {
            GameObject barn = Barn.transform.GetChild(i).gameObject;
            barn.GetComponent<Barn>().id = "" + i;
        }

    }
    IEnumerator SavePatch()
    {
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < Patch.transform.childCount; i++)
        {
            GameObject patchParent = Patch.transform.GetChild(i).gameObject;
            for(int j = 0; j < patchParent.transform.childCount; j++)
            {
                GameObject patch = patchParent.transform.GetChild(j).gameObject;
                // The second plot in the first group gets "0.1", so its name is stored under
                // "PatchNamePatch0.1".
                patch.GetComponent<Pacth>().id = i + "." + j;
            }
        }
    }

  public void   SaveDataBarn(string id, GameObject barn)
    {
        SaveGameManager();
        PlayerPrefs.SetString("BarnName"+id, barn.gameObject.name);
        PlayerPrefs.SetString("BarnIsState" + id, "" + barn.GetComponent<Barn>().isState);
        PlayerPrefs.SetString("BarnTimeStart" + id, "" + barn.GetComponent<Barn>().timeStart);
        PlayerPrefs.SetString("BarnTimeEnd" + id, "" + barn.GetComponent<Barn>().timeEnd);
        PlayerPrefs.SetInt("BarnSpan" + id, barn.GetComponent<Barn>().spantime);
        PlayerPrefs.SetString("BarnState"+id, "" + barn.GetComponent<Barn>().state);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Values are stored as strings through concatenation, and enums by member name, which is the
    /// form Pacth.Load switches on; spanTime stays a float.
    /// </summary>
    public void SaveDataPatch(string id,GameObject patch)
    {
        SaveGameManager();
        PlayerPrefs.SetString("PatchIsPatch" + id, "" + patch.GetComponent<Pacth>().isPatch);
        PlayerPrefs.SetString("PatchNamePatch"+id, "" + patch.GetComponent<Pacth>().namePath);
        PlayerPrefs.SetString("PatchTimeStart"+id, "" + patch.GetComponent<Pacth>().timeStart);
        PlayerPrefs.SetFloat("PatchSpanTime"+id, patch.GetComponent<Pacth>().spanTime);
        PlayerPrefs.SetString("PatchStatePatch"+id, ""+patch.GetComponent<Pacth>().sPatch);
        PlayerPrefs.SetString("PatchStateFood"+id, "" + patch.GetComponent<Pacth>().sFood);
        PlayerPrefs.SetString("PatchStateFruit"+id, "" + patch.GetComponent<Pacth>().sFruit);
        PlayerPrefs.SetString("PatchStateDecorate"+id, "" + patch.GetComponent<Pacth>().sDecorate);
        PlayerPrefs.Save();
    }
}
