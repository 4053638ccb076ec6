using UnityEngine;
using UnityEngine.EventSystems;
using System;

/// <summary>
/// One barn slot: empty until built, then cycles Hunger, Worry (eating on a timer) and Finish
/// (ready to harvest).
/// </summary>
public class Barn : MonoBehaviour {
	public string id;
	public bool isDownUp;
	public bool isState;
	public enum StateAnimal{Hunger,Worry,Finish};
	//图片可能
	public Sprite[] spriteItem1;
	public Sprite[] spriteItem2;
	//thoi gian bat dau va thoi gian ket thuc
	public DateTime timeStart;
	public DateTime timeEnd;
	public int spantime;
	public StateAnimal state;


	GameObject animal;
	UIcontroller ui;
	MoveCamera moveCamera;
	ShopBreed shopBreed;
	ShopPlant plant;
	DialogTime dialog;
	Harvest harvest;
	// Use this for initialization
	void Start () {
		ui=UIcontroller.instance;
		moveCamera = MoveCamera.instance;
		shopBreed = ShopBreed.instance;
		dialog=DialogTime.instance;
		harvest=Harvest.instance;
		plant=ShopPlant.instance;

        // Child 2 must be the animal sprite; child 1 is the barn art whose own child 0 holds the
        // second sprite.
        animal = gameObject.transform.GetChild(2).gameObject;
	}
	//load
	public void Load(string nState)
	{
		//neu chuong o tinh trang da xay thi check sprite
		if(isState)
		{
			//load sprite
			CheckSprite(gameObject.name);
			//check state se bi empty
			switch(nState)
			{
			case "Hunger":
				state=StateAnimal.Hunger;
				animal.GetComponent<Animator>().Play("Idle");
				break;
			case "Worry":
				state=StateAnimal.Worry;
				TimeSpan interval = DateTime.Now.Subtract(timeStart);
				// Elapsed whole seconds since feeding, compared with spantime in minutes; e.g. 1
				// day 2 min 5 s = 86525 s.
				int total=interval.Days*(24*60*60)+interval.Hours*(60*60)+interval.Minutes*60+interval.Seconds;
				if(total>=spantime*60)
				{
					state=StateAnimal.Finish;
					animal.GetComponent<Animator>().Play("Finish");
				}
				else
				{
					// timeEnd is rebuilt from timeStart and spantime rather than trusting the
					// saved value.
					timeEnd=(timeStart.AddMinutes(spantime));
					animal.GetComponent<Animator>().Play("Eat");
					// Polls every 0.1 s until the end time passes, then switches to Finish.
					InvokeRepeating("FinishAnimal", 0.1f, 0.1f);
				}

				break;

			case "Finish":
				state=StateAnimal.Finish;
				animal.GetComponent<Animator>().Play("Finish");
				break;

			}
		}
	}
	void OnMouseUp()
	{
		//transform la nguoi den diem can cham dau tien trong thao tac cham
		if(!EventSystem.current.IsPointerOverGameObject()&&!ui.isBlock&&!ui.isMove)
		{
			isDownUp=true;
			//neu chuong bo trong.. ch xay dung xong
			if(!isState&&plant.state!=ShopPlant.StatePlant.Delete)
			{
				ui.ShowBarn ();
				shopBreed.ConfirmBarn(gameObject);
				dialog.HideTextTime();
				ShowBoardShop.instance.ShowBoard();
			}
			// neu da xay xay dung xong
			else if(plant.state!=ShopPlant.StatePlant.Delete)
			{
				AudioManager.instance.ConfirmBarn(gameObject.name);
				//neu an xong thi thu hoach san pham
				//xay dung xong thi nui xONG// tinh toan
				if(state == StateAnimal.Hunger)
				{
					ui.ShowPanelFeedFood();
					shopBreed.ConfirmAnimal(gameObject);
					dialog.HideTextTime();
				}
				else if(state==StateAnimal.Worry)
				{
					dialog.SetTime(timeEnd,new Vector3(this.transform.position.x,this.transform.position.y-0.5f,this.transform.position.z));
				}
				else
				{
					// State goes back to Hunger before the save so the harvested barn reloads as
					// empty of food.
					state=StateAnimal.Hunger;
					harvest.ConfirmHarvest(gameObject,gameObject.name);
					animal.GetComponent<Animator>().SetTrigger("Idle");
					dialog.HideTextTime();
					Save.instance.SaveDataBarn(id,gameObject);
				}
			}
			//rao chuong, xoa chuong
			else
			{
				// "Barn" is the name of an unbuilt slot, so only built barns are cleared.
				if(gameObject.name!="Barn")
				{
					isState=false;
					spantime=0;
					state=StateAnimal.Hunger;
					gameObject.name="Barn";
					CancelInvoke();
					dialog.HideTextTime();
					//de chuong rong
					animal.GetComponent<Animator>().runtimeAnimatorController=null;
					animal.GetComponent<SpriteRenderer>().sprite=null;
					gameObject.transform.GetChild(1).gameObject.SetActive(false);
					Save.instance.SaveDataBarn(id,gameObject);
				}
				
			}
			
		}
		
	}
	void OnMouseDown()
	{
		
		GameObject animal = gameObject.transform.GetChild (2).gameObject;
		
	}
	
	//xay nui
	public void BuildBarn(string name)
	{
		//thay doi sprite cua chuong duoc xay dung
		isState = true;
		// The object name doubles as the barn type key used by CheckSprite, Harvest and the save.
		gameObject.name = name;
		//check
		CheckSprite(name);
	}
	//check
	void CheckSprite(string name)
	{
		// Re-fetched here because Load can run from the loader before Start has set animal.
		animal = gameObject.transform.GetChild(2).gameObject;
		//doi sprite cua chuong
		switch (name) 
		{
		// Index i selects the matching entry in spriteItem1 and spriteItem2, so both arrays need
		// six entries in this order.
		case Const.CHUONG_GA:
			ChangedSprite(0,Const.GA);
			break;
		case Const.CHUONG_BO:
			ChangedSprite(1,Const.BO);
			break;
		case Const.CHUONG_LON:
			ChangedSprite(2,Const.LON);
			break;
		case Const.CHUONG_THO:
			ChangedSprite(3,Const.THO);
			break;
		case Const.CHUONG_CUU:
			ChangedSprite(4,Const.CUU);
			break;
		case Const.CHUONG_DE:
			ChangedSprite(5,Const.DE);
			break;
		}
	}
	//doi sprite
	void ChangedSprite(int i,string nameAnimal)
	{
		//doi sprite cua chuong ga...
		GameObject building=gameObject.transform.GetChild(1).gameObject;
		building.SetActive(true);
		building.GetComponent<SpriteRenderer>().sprite=spriteItem1[i];
		building.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite=spriteItem2[i];
		//change animation
		animal.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("Animation/Animal/" + nameAnimal + "/" + nameAnimal) as RuntimeAnimatorController;
		Save.instance.SaveDataBarn(id,gameObject);
	}
	//Oat animal
	public void EatFoodAnimal(int time)
	{
		//thoi gian bat dau
		this.timeStart = System.DateTime.Now;
		timeEnd = timeStart.AddMinutes (time);
		//bat dau an 
		animal.GetComponent<Animator>().SetTrigger("Eat");
		//luu lai thoi gian
		state=StateAnimal.Worry;
		this.spantime =time;
		Save.instance.SaveDataBarn(id,gameObject);
		InvokeRepeating ("FinishAnimal", 0.1f, 0.1f);
	}
	void FinishAnimal()
	{
		TimeSpan difference = timeEnd.Subtract (System.DateTime.Now);
		// Whole seconds remaining; zero or negative means the timer has expired.
		int time = difference.Days * (60 * 60 * 24) + difference.Hours * (60 * 60) + difference.Minutes * (60) + difference.Seconds;
		if (time <= 0)
		{
			animal.GetComponent<Animator>().SetTrigger("Finish");
			state=StateAnimal.Finish;
			// Cancels every Invoke on this component, which is only this poll.
			CancelInvoke ();
		}
	}
}
