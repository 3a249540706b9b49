/*
 * Shows floating '+amount' texts from a pool of 50 objects that Start builds once under a new
 * parent object. ShowMoneyText reuses them in turn, so a 51st call within one text's 1.65-second
 * run restarts the oldest one.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoneyTextController : MonoBehaviour {

	public GameObject moneyText;
	public Transform startPoint;
	public static MoneyTextController instance;
	List<GameObject> moneyTexts = new List<GameObject>();
	GameObject go;
	int counter ;
	int bufferCount = 50;
	
	void Awake()
	{
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		CreatePool();
	}
	
	void CreatePool()
	{
		GameObject tgo = new GameObject();
		for(int i = 0 ; i < bufferCount ; i++)
		{
			go = (GameObject)GameObject.Instantiate(moneyText,new Vector3(20,20,0),Quaternion.identity);
			go.transform.parent = tgo.transform;
			moneyTexts.Add(go);
		}
	}
	
	
	internal void ShowMoneyText(string _msg)
	{
		_msg = GamePlayGUIController.instance.FormatValue(_msg);
		if(counter >= bufferCount)
		{
			counter = 0;
		}
		
		go = moneyTexts[counter];
		go.GetComponent<SpriteText>().Text = "+" + _msg;
		// Each text starts at a random x between -1.1 and 1.1, at the start point's height and
		// depth.
		go.transform.position = new Vector3(Random.Range(-1.1f,1.1f),startPoint.position.y,startPoint.position.z);
		go.SetActive(true);
		go.GetComponent<MoneyTextScript>().StartMoneyTransition();
		counter++;
	}
	
}
