/*
 * Holds the monster spawn layout and creates monsters. Start gathers BirthPointInfor components
 * under two parent objects into birth and firing point arrays and publishes the instance through
 * EasyC. LoadNpc fills Npc for the current level, and InstantiateNpc0 then indexes Npc to clone a
 * random prefab at a birth point.
 */
using UnityEngine;

public class Easy2DControl : MonoBehaviour{

	public static Easy2DControl EasyC;

	public GameObject father;
	
	public BirthPointInfor[] BirthPoint;
	
	public BirthPointInfor[] FiringPoint;

	public GameObject BirthPointF ;

	public GameObject FiringPointF ;

	public int LayerSpace;

	public GameObject[] Npc;

	private Vector3 AirVector3;
	public static Easy2DControl GetEasyC(){
		return EasyC;
	}
	void Start () 
	{
		// EasyC is only assigned here, so GetEasyC returns null until Start has run.
		EasyC=this;
		Debug.Log("BirthPoint : "+BirthPointF.transform.GetComponentsInChildren<BirthPointInfor>().Length);
		BirthPoint=BirthPointF.transform.GetComponentsInChildren<BirthPointInfor>();
		Debug.Log("BirthPoint : "+BirthPoint.Length);
		FiringPoint=FiringPointF.transform.GetComponentsInChildren<BirthPointInfor>();
	}

	void Update () 
	{

	}
	public void SetLayer()
	{

		LayerSpace=32;
		AirVector3=new Vector3();

			for(int i=0;i<BirthPoint.Length;i++){
				// Only z changes: 32 times the point's Layer divided by AnimProportion, plus 0.2;
				// with Layer 2 and an AnimProportion of 64, z becomes 1.2.
				AirVector3.Set(BirthPoint[i].transform.position.x, 
				               BirthPoint[i].transform.position.y, 
				               (LayerSpace * BirthPoint[i].GetComponent<BirthPointInfor>().Layer)/GameGlobalInfor.AnimProportion + 0.2f );
				BirthPoint[i].transform.position = AirVector3;
			}


	}

	public void LoadNpc(string[][] MonName){

		if(Npc.Length!=0){
			for(int i=0;i<Npc.Length;i++){

				Npc[i]=null;
				Resources.UnloadAsset(Npc[i]);

			}
			Npc=null;
		}

		// Sized by the name row for the current Game_LevelID; a name with no prefab under
		// Resources/Prefab/NPC leaves a null slot through the as cast.
		Npc=new GameObject[MonName[GameInfor.GetGameInfor().Game_LevelID].Length];

		for(int i=0;i<Npc.Length;i++){
			Debug.Log("MonName[GameInfor.GetGameInfor().Game_LevelID][i] : "+MonName[GameInfor.GetGameInfor().Game_LevelID][i]);
			Npc[i]=Resources.Load("Prefab/NPC/"+MonName[GameInfor.GetGameInfor().Game_LevelID][i]) as GameObject;
		}


	}


	public void InstantiateNpc0(int id,int birth,int Difficulty){

		BirthPointInfor[] airInfor;
		int count=0;
		// Two passes: the first counts firing points sharing the birth point's id so the second
		// can fill an exactly sized array.
		for(int i=0;i<FiringPoint.Length;i++){

			if(BirthPoint[birth].id == FiringPoint[i].id ){
				count++;
			}
		}
		airInfor = new BirthPointInfor[count];
		count=0;
		for(int i=0;i<FiringPoint.Length;i++){

			if(BirthPoint[birth].id == FiringPoint[i].id ){
				airInfor[count]=FiringPoint[i];
				count++;
			}
		}

		int airMonstr = Random.Range(0,Npc.Length); 

		GameObject obj;
		if(Npc[airMonstr].GetComponent<Monster>().M_Type!=M_TYPE.M_TYPE_TEACHING){
			obj=GameObject.Instantiate(Npc[airMonstr], BirthPoint[birth].transform.position,Quaternion.identity)as GameObject;
		}else{
			// Teaching-type monsters are turned 90 degrees around X and, when id is 2, appear at
			// birth point 0 instead of the requested one.
			obj=GameObject.Instantiate(Npc[airMonstr], BirthPoint[id - 2==0?0:birth].transform.position,Quaternion.Euler(new Vector3(90,0,0)))as GameObject;

		}
		obj.transform.parent = father.transform;
		
		
		obj.GetComponent<Monster>().SetInfor(id 
		                                     ,BirthPoint[birth].scale 
		                                     ,BirthPoint[birth].Layer 
		                                     ,airInfor
		                                     ,Difficulty,
		                                     BirthPoint[birth]);
		
		// The name is read from Game_MonsterName at the prefab's index, so it fits only when the
		// array given to LoadNpc lists the level's names in that table's order.
		obj.name = GameInfor.GetGameInfor().Game_MonsterName[GameInfor.GetGameInfor().Game_LevelID][airMonstr];
		obj.GetComponent<ActorMonsters>().ReState(id);

	}
}
