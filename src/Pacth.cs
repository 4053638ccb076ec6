/*
 * Runs one farm plot: it turns taps into planting, growth, harvest, replot and delete steps, and
 * writes every change through Save.SaveDataPatch under its id. Planting a crop or a fruit tree
 * starts a repeating 0.1 s timer, StateSpriteFood or StateSpriteFruit. The timer compares
 * DateTime.Now with timeEnd and swaps in sprites from the array held in mediate. Load rebuilds the
 * same state from saved strings and restarts the timers for whatever time is left.
 * ShopPlant.state, set from the shop UI, decides what a tap on an empty plot does, and
 * ChangedSpriteEnd confirms or cancels that placement.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

public class Pacth : MonoBehaviour
{
    /// <summary>
    /// Top-level use of the plot. Save stores it by member name and Load matches those names as
    /// strings, so renaming a member breaks saved games; the same holds for the three enums below.
    /// </summary>
    public enum StatePatch
    {
        Food,
        Decorate,
        Fruit
    }
    /// <summary>
    /// The food cycle runs IsNull (empty, takes a crop) to IsRun (growing), then IsFinish (ripe),
    /// then MakePatch (harvested ground, tap to clear), and back to IsNull.
    /// </summary>
    public enum StateFood
    {
        IsNull,IsRun,IsFinish,MakePatch
    }
    /// <summary>
    /// Tapping a ripe tree harvests it and puts it straight back into IsRun, so a fruit tree
    /// regrows without replanting.
    /// </summary>
    public enum StateFruit
    {
        IsNull, IsRun, IsFinish
    }

    public enum StateDecorate
    {
        IsNull,IsDecorate
    }
    /// <summary>
    /// Suffix for this plot's PlayerPrefs keys, assigned by Save as "groupIndex.childIndex".
    /// </summary>
    public string id;
    /// <summary>
    /// True once the plot holds a confirmed crop, tree or decoration; Load and OnMouseUp branch on
    /// it first.
    /// </summary>
    public bool isDownUP;
    public bool isPatch;
    /// <summary>
    /// Crop or fruit key, such as "ngo" or "tao", that selects the sprite array.
    /// </summary>
    public string namePath;
    /// <summary>
    /// Reset to DateTime.Now whenever food growth is (re)started, so after a reload it marks the
    /// restart, not the first planting; a fruit tree keeps it at timeEnd less its full spanTime.
    /// </summary>
    public DateTime timeStart;
    public DateTime timeEnd;
    /// <summary>
    /// Growth length in minutes; StateSpriteFood and ChangedSpriteFruit read it.
    /// </summary>
    public float  spanTime;
    public StatePatch sPatch;
    public StateFood sFood;
    public StateFruit sFruit;
    public StateDecorate sDecorate;
    float timeFruit;
    /// <summary>
    /// Index 0 is the empty plot, 1 the growing plot, and 2 the harvested ground.
    /// </summary>
    public  Sprite[] confirnFood;
    public Sprite[] luami;
    public Sprite[] ngo;
    public Sprite[] huongduong1;
    public Sprite[] huongduong2;
    public Sprite[] bapcai;
    public Sprite[] hanh;
    public Sprite[] suplo;
    public Sprite[] carot;
    public Sprite[] bingo;
    public Sprite[] dao;
    /// <summary>
    /// Sprite array of the current crop. For food, [0] is half grown and [1] is ripe; for fruit,
    /// [0] is planted and [1] is ripe.
    /// </summary>
    public Sprite[] mediate;
    int count;

    //Fruit
    public Sprite[] tao;
    public Sprite[] cam;
    public Sprite[] le;
    public Sprite[] sim;
    public Sprite[] oniu;

    ShopPlant plant;
    GameManager game;
    UIcontroller ui;
    DialogTime dialog;
    Harvest harvest;

    /// <summary>
    /// OnMouseUp, ChangedSpriteEnd and DecorateEnd read these cached singletons, so they rely on
    /// Start having run first.
    /// </summary>
    void Start()
    {
        plant = MonoSingleton<ShopPlant>.instance;
        game = MonoSingleton<GameManager>.instance;
        ui = MonoSingleton<UIcontroller>.instance;
        dialog = MonoSingleton<DialogTime>.instance;
        harvest = MonoSingleton<Harvest>.instance;
       
    }
    /// <summary>
    /// Takes the state names written by Save.SaveDataPatch. timeStart, spanTime and namePath must
    /// already hold their saved values, because the IsRun branches read them. A plot that is not
    /// planted is cleared and saved through ProcessDelete.
    /// </summary>
    public void Load(string _sPatch,string _sFood,string _sFruit,string _sDecorate)
    {
        if (isPatch)
        {
            // ProcessDelete and ChangedSpriteEnd(false) can leave the renderer hidden, so it is
            // shown again before any sprite is set.
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            switch (_sPatch)
            {
                case "Food":
                    sPatch = StatePatch.Food;
                    switch (_sFood)
                    {
                        case "IsNull":
                            sFood = StateFood.IsNull;
                            GetComponent<SpriteRenderer>().sprite = confirnFood[0];
                            break;
                        case "IsRun":
                            timeEnd = timeStart.AddMinutes(spanTime);
                            sFood = StateFood.IsRun;
                            TimeSpan startTime = DateTime.Now.Subtract(timeStart);
                            // Whole seconds elapsed since the saved start; 2 min 30 s elapsed
                            // gives 150.
                            int compareTime = startTime.Days * 24 * 60 * 60 + startTime.Hours * 60 * 60 + startTime.Minutes * 60 + startTime.Seconds;
                            // Once the full span has passed, the crop restarts with one second
                            // (1/60 minute), so the timer marks it ripe almost at once. Otherwise
                            // it gets the minutes left: spanTime 5 with 150 s elapsed gives
                            // (300-150)/60 = 2.5.
                            if (compareTime >= spanTime * 60)
                            {
                                ProcessPlantFood(namePath, 1f / 60);
                            }
                            else
                            {
                                // ProcessPlantFood then overwrites spanTime with this remaining
                                // time, and that value is the one saved next.
                                ProcessPlantFood(namePath, (spanTime * 60 - compareTime) / 60);
                            }

                            break;
                        case "IsFinish":
                             sFood = StateFood.IsFinish;
                             // A ripe crop is replayed through a one-second run, so the timer sets
                             // the ripe sprite and IsFinish.
                             ProcessPlantFood(namePath, 1f / 60);
                            break;
                        case "MakePatch":
                            sFood = StateFood.MakePatch;
                            GetComponent<SpriteRenderer>().sprite = confirnFood[2];
                            break;
                    }

                    break;
                case "Decorate":
                    // sPatch is set only when the decorate name matches one of these two cases.
                    switch (_sDecorate)
                    {
                        case "IsNull":
                            sPatch = StatePatch.Decorate;
                            sDecorate = StateDecorate.IsNull;
                            break;
                        case "IsDecorate":
                            sPatch = StatePatch.Decorate;
                            sDecorate = StateDecorate.IsDecorate;
                            MonoSingleton<Decorate>.instance.Load(gameObject, namePath);
                            break;
                    }
                    break;
                case "Fruit":
                    sPatch = StatePatch.Fruit;
                    switch (_sFruit)
                    {
                        // An empty fruit plot gets sPatch set but keeps its current sFruit and
                        // sprite.
                        case "IsNull":
                            break;
                        case "IsRun":
                            // ChangedSpriteFruit later moves timeEnd to now plus the time left and
                            // sets timeStart to timeEnd minus spanTime. With spanTime 10 and 4 min
                            // left, timeStart lands 6 min before now.
                            timeEnd = timeStart.AddMinutes(spanTime);
                            sFruit = StateFruit.IsRun;
                            TimeSpan startTimeFruit = DateTime.Now.Subtract(timeStart);
                            int compareTimeFruit = startTimeFruit.Days * 24 * 60 * 60 + startTimeFruit.Hours * 60 * 60 + startTimeFruit.Minutes * 60 + startTimeFruit.Seconds;
                            if (compareTimeFruit >= spanTime * 60)
                            {
                                // ProcessPlantFruit must run first because it sets mediate, which
                                // StateSpriteFruit indexes.
                                ProcessPlantFruit(namePath);
                                ChangedSpriteFruit(1f / 60);
                            }
                            else
                            {
                                ProcessPlantFruit(namePath);
                                ChangedSpriteFruit((spanTime * 60 - compareTimeFruit) / 60);
                            }
                            break;
                        case "IsFinish":
                            ProcessPlantFruit(namePath);
                            ChangedSpriteFruit(1f / 60);
                            break;
                    }
                    break;
            }

        }
        else
        {
            ProcessDelete();
        }
    }
    /// <summary>
    /// Unity calls this when a press is released over the plot's collider. The tap is ignored when
    /// the pointer is over a UI element or the UI reports a block or a move.
    /// </summary>
    private void OnMouseUp()
    {
        if (!EventSystem.current.IsPointerOverGameObject() && !ui.isBlock && !ui.isMove)
        {

            // On an empty plot ShopPlant.state picks the action. None previews a bare plot and
            // Fruit previews the tree, and both go to game.ConfirmGameObject; ChangedSpriteEnd
            // then finishes or cancels the placement.
            if (!isPatch)
            {
                switch (plant.state)
                {
                    case ShopPlant.StatePlant.None:
                        ProcessPlantPatch();
                        game.ConfirmGameObject(gameObject);
                        break;
                    case ShopPlant.StatePlant.Fruit:
                        ProcessPlantFruit(plant.nameObject);
                        ChangedSpriteBegin();
                        game.ConfirmGameObject(gameObject);
                        break;
                    case ShopPlant.StatePlant.Decorate:
                        MonoSingleton<Decorate>.instance.PlantDecorate(gameObject);
                        break;
                }
                dialog.HideTextTime();

            }//Khi trồng thì sẽ hiện ảnh và ở trạng thái chờ
            else if (plant.state == ShopPlant.StatePlant.Delete)
            {
                // In delete mode any occupied plot is cleared and saved.
                ProcessDelete();
                dialog.HideTextTime();
            }
            else
            {
                // An occupied plot reacts by its contents; a decoration ignores the tap.
                switch (sPatch)
                {
                    case StatePatch.Food:
                        game.ConfirmGameObject(gameObject);
                        switch (sFood)
                        {
                            case StateFood.IsRun:
                                // While growing, the plot shows a countdown to timeEnd just below
                                // itself.
                                dialog.SetTime(timeEnd, new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z));
                                break;
                            case StateFood.IsNull:
                                dialog.HideTextTime();
                                // An empty food plot opens the crop menu and registers itself with
                                // ShopPlant, so the next PlantFood call targets this plot.
                                ui.ShowFood();
                                plant.KnowObject(gameObject);
                                break;
                            case StateFood.IsFinish:
                                dialog.HideTextTime();
                                GetComponent<SpriteRenderer>().sprite = confirnFood[2];
                                // Harvests the ripe crop and moves it to MakePatch and saves, so
                                // the next tap clears the ground.
                                harvest.ConfirmHarvest(gameObject, namePath);
                                InstanceSlide();
                                sFood = StateFood.MakePatch;
                                MonoSingleton<AudioManager>.instance.Havert();
                                MonoSingleton<Save>.instance.SaveDataPatch(id,gameObject);
                                break;
                            case StateFood.MakePatch:
                                dialog.HideTextTime();
                                GetComponent<SpriteRenderer>().sprite = confirnFood[0];
                                // The second tap passes "MakePatch" to Harvest in place of a crop
                                // name and returns the plot to IsNull.
                                harvest.ConfirmHarvest(gameObject, "MakePatch");
                                sFood = StateFood.IsNull;
                                InstanceSlide();
                                MonoSingleton<AudioManager>.instance.Havert();
                                MonoSingleton<Save>.instance.SaveDataPatch(id, gameObject);
                                break;
                        }
                        break;
                    case StatePatch.Fruit:
                        switch (sFruit)
                        {
                            case StateFruit.IsRun:
                                dialog.SetTime(timeEnd, new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z));
                                break;
                            case StateFruit.IsFinish:
                                // Harvesting restarts the whole cycle: ProcessPlantFruit shows the
                                // planted sprite, and ChangedSpriteFruit(spanTime) sets timeEnd a
                                // full span ahead and timeStart to now.
                                ProcessPlantFruit(namePath);
                                ChangedSpriteFruit(spanTime);
                                harvest.ConfirmHarvest(gameObject, namePath);
                                MonoSingleton<Save>.instance.SaveDataPatch(id, gameObject);
                                MonoSingleton<AudioManager>.instance.Havert();
                                InstanceSlide();
                                break;
                        }
                        break;
                    case StatePatch.Decorate:
                        break;
                }
            }//Trường hợp đã trồng xong

        }
    }
    void ProcessPlantPatch()
    {
        ChangedSpriteBegin();
        GetComponent<SpriteRenderer>().sprite = confirnFood[0];
    }
    /// <summary>
    /// The time argument is in minutes. An unknown name still sets namePath, timeStart and
    /// spanTime, but starts no timer and saves nothing.
    /// </summary>
    public void ProcessPlantFood(string nFood,float time)
    {
        namePath = nFood;
        timeStart = DateTime.Now;
        spanTime = time;
        switch (nFood)
        {
            case "luami":
                ChangedSpriteFood(time,luami);
                break;
            case "ngo":
                ChangedSpriteFood(time,ngo);
                break;
            case "huongduong1":
                ChangedSpriteFood(time,huongduong1);
                break;
            case "huongduong2":
                ChangedSpriteFood(time,huongduong2);
                break;
            case "bapcai":
                ChangedSpriteFood(time,bapcai);
                break;
            case "hanh":
                ChangedSpriteFood(time,hanh);
                break;
            case "suplo":
                ChangedSpriteFood(time,suplo);
                break;
            case "carot":
                ChangedSpriteFood(time,carot);
                break;
            case "bingo":
                ChangedSpriteFood(time,bingo);
                break;
            case "dao":
                ChangedSpriteFood(time, dao);
                break;   
        }
    }
    /// <summary>
    /// Shows the growing sprite, saves, then polls every 0.1 s. The timer looks up the method by
    /// name, so renaming StateSpriteFood silently stops growth.
    /// </summary>
    void ChangedSpriteFood(float time,Sprite[] sprite)
    {
        timeEnd = timeStart.AddMinutes(time);
        mediate = sprite;
        count = 0;
        sFood = StateFood.IsRun;
        GetComponent<SpriteRenderer>().sprite = confirnFood[1];
        MonoSingleton<Save>.instance.SaveDataPatch(id, gameObject);
        InvokeRepeating("StateSpriteFood", 0.1f, 0.1f);
    }
    void StateSpriteFood()
    {
        TimeSpan timeStateEnd = timeEnd.Subtract(DateTime.Now);
        // Whole seconds left until timeEnd; once this goes negative the crop is ripe.
        int timeState = timeStateEnd.Days * 60 * 60 * 24 + timeStateEnd.Hours * 60 * 60 + timeStateEnd.Minutes * 60 + timeStateEnd.Seconds;
        if (timeState < 0)
        {
            GetComponent<SpriteRenderer>().sprite = mediate[1];
            // CancelInvoke with no argument also stops a pending Delay started by InstanceSlide.
            CancelInvoke();
            sFood = StateFood.IsFinish;
        }
        else if (timeState < spanTime * 30)
        {
            // spanTime * 30 is half the span in seconds: with spanTime 20 the half-grown sprite
            // appears once fewer than 600 s remain.
            GetComponent<SpriteRenderer>().sprite = mediate[0];
        }
    }
    /// <summary>
    /// Shows the planted sprite and sets mediate. An unknown name changes only namePath.
    /// </summary>
    public void ProcessPlantFruit(string nFruit)
    {
        namePath = nFruit;
        switch (nFruit)
        {
            case "tao":
                GetComponent<SpriteRenderer>().sprite = tao[0];
                mediate = tao;
                break;
            case "cam":
                GetComponent<SpriteRenderer>().sprite = cam[0];
                mediate = cam;
                break;
            case "le":
                GetComponent<SpriteRenderer>().sprite = le[0];
                mediate = le;
                break;
            case "sim":
                GetComponent<SpriteRenderer>().sprite = sim[0];
                mediate = sim;
                break;
            case "oniu":
                GetComponent<SpriteRenderer>().sprite = oniu[0];
                mediate = oniu;
                break;
        }
    }
    /// <summary>
    /// time is the minutes until ripe. timeStart is derived backwards from spanTime, so spanTime
    /// must be set first, as ChangedSpriteEnd does.
    /// </summary>
    void ChangedSpriteFruit(float time)
    {
        count = 0;
        timeEnd = DateTime.Now.AddMinutes(time);
        timeStart = timeEnd.AddMinutes(-spanTime);
        sFruit = StateFruit.IsRun;
        MonoSingleton<Save>.instance.SaveDataPatch(id, gameObject);
        InvokeRepeating("StateSpriteFruit", 0.1f, 0.1f);
    }
    /// <summary>
    /// The fruit timer changes the sprite only once, to the ripe one at the deadline, with no
    /// half-grown stage.
    /// </summary>
    void StateSpriteFruit()
    {
        TimeSpan timeStateEnd = timeEnd.Subtract(DateTime.Now);
        int timeState = timeStateEnd.Days * 24 * 60 * 60 + timeStateEnd.Hours * 60 * 60 + timeStateEnd.Minutes * 60 + timeStateEnd.Seconds;
        if (timeState < 0)
        {
            GetComponent<SpriteRenderer>().sprite = mediate[1];
            CancelInvoke();
            sFruit = StateFruit.IsFinish;
        }
    }
    public void ProcessPlantDecorate()
    {
        ChangedSpriteBegin();
    }
    /// <summary>
    /// Resets every field to the empty-plot defaults, hides the sprite and stops the timers, then
    /// saves so the cleared plot persists under its id.
    /// </summary>
    public void ProcessDelete()
    {
        namePath = string.Empty;
        spanTime = 0;
        sPatch = StatePatch.Food;
        sFood = StateFood.IsNull;
        sFruit = StateFruit.IsNull;
        sDecorate = StateDecorate.IsNull;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.GetComponent<SpriteRenderer>().sprite = null;
        isPatch = false;
        CancelInvoke();
        MonoSingleton<Save>.instance.SaveDataPatch(id,gameObject);
    }
    void ChangedSpriteBegin()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        // Half alpha marks an unconfirmed preview; Delay restores full alpha after placement.
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
    }
    /// <summary>
    /// isCheck true confirms a preview on an empty plot: it marks the plot planted and plays the
    /// effect. For food it saves only sPatch, since the crop is chosen later from the crop menu;
    /// for fruit it starts the timer with ShopPlant.time. isCheck false hides the preview.
    /// </summary>
    public void ChangedSpriteEnd(bool isCheck)//trạng thái kiểm tra up và down.
    {
        if (isCheck)
        {
            if (!isPatch)
            {
                isPatch = true;
                InstanceSlide();
                MonoSingleton<AudioManager>.instance.StartPlant();
                if(plant.state == ShopPlant.StatePlant.None)
                {
                    sPatch = StatePatch.Food;
                    MonoSingleton<Save>.instance.SaveDataPatch(id, gameObject);
                }
                if (plant.state == ShopPlant.StatePlant.Fruit)
                {
                    sPatch = StatePatch.Fruit;
                    // ChangedSpriteFruit reads spanTime, so it is assigned before the call.
                    timeFruit = plant.time;
                    spanTime = timeFruit;
                    ChangedSpriteFruit(timeFruit);
                }
            }
        }
        else
        {
            if (!isPatch)
            {

                gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
      
    }
    /// <summary>
    /// Completes a decoration placement, charges ShopPlant.price through GameManager and saves.
    /// </summary>
    public void DecorateEnd()
    {
        isPatch = true;
        sPatch = StatePatch.Decorate;
        sDecorate = StateDecorate.IsDecorate;
        game.SubtractCoin(plant.price);
        MonoSingleton<Save>.instance.SaveDataPatch(id, gameObject);
        InstanceSlide();
    }
    void InstanceSlide()
    {
        // Loads the SlidePatch prefab from Resources and places it on this plot; 0.5 s later Delay
        // shows the plot at full opacity.
        GameObject sliding = Instantiate(Resources.Load("Prefabs/SlidePatch")) as GameObject;
        sliding.transform.position = transform.position;
        Invoke("Delay", 0.5f);
    }
    void Delay()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
    }
  
}
