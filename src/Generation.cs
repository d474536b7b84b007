/*
 * On each mouse press, picks one of eleven prefabs at random and places a copy further along
 * negative z than the last. Taps build the course out piece by piece. The displayer counter only
 * grows, so each copy lands 3 units past the previous one whichever prefab was chosen.
 */
using UnityEngine;

public class Generation : MonoBehaviour {

	public GameObject a1,a2,a3,a4,a5,a6,a7,a8,a9,a10,a11;
	int firstRand;
	int secendRand;
	int displayer = 1;
	Vector3 intPos = new Vector3 (0f,0f,0f);
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown (0)) 
		{

			// Random.Range with integers excludes the upper bound, so firstRand runs from 1 to 11,
			// one value per prefab field a1 to a11, each equally likely.
			firstRand = Random.Range(1,12);
			
			if(firstRand == 1)
			{
				secendRand = 1;
				// secendRand is set to 1 just before every loop, so each branch places exactly one
				// copy per press.
				for(int i = 0; i < secendRand;i++)
				{
					// displayer starts at 1 and grows by 3 after each use, so copies go to z = -1,
					// -4, -7 and so on. It is never reset, so the course keeps extending for the
					// life of this component.
					intPos = new Vector3 (0f,0f,-displayer);
					displayer = displayer +3;
					GameObject inti = GameObject.Instantiate(a1) as GameObject;
					// Only the position is replaced after instantiation, so every copy keeps its
					// prefab's rotation while its x and y become 0.
					inti.transform.position = intPos;	
				}
			}
			if(firstRand == 2)
			{
				secendRand = 1;
				for(int i = 0; i < secendRand;i++)
				{
					intPos = new Vector3 (0f,0f,-displayer);
					displayer = displayer +3;
					GameObject inti = GameObject.Instantiate(a2) as GameObject;
					inti.transform.position = intPos;	
				}
			}
			if(firstRand == 3)
			{
				secendRand = 1;
				for(int i = 0; i < secendRand;i++)
				{
					intPos = new Vector3 (0f,0f,-displayer);
					displayer = displayer +3;
					GameObject inti = GameObject.Instantiate(a3) as GameObject;
					inti.transform.position = intPos;	
				}
			}
			if(firstRand == 4)
			{
				secendRand = 1;
				for(int i = 0; i < secendRand;i++)
				{
					intPos = new Vector3 (0f,0f,-displayer);
					displayer = displayer +3;
					GameObject inti = GameObject.Instantiate(a4) as GameObject;
					inti.transform.position = intPos;	
				}
			}
			if(firstRand == 5)
			{
				secendRand = 1;
				for(int i = 0; i < secendRand;i++)
				{
					intPos = new Vector3 (0f,0f,-displayer);
					displayer = displayer +3;
					GameObject inti = GameObject.Instantiate(a5) as GameObject;
					inti.transform.position = intPos;	
				}
			}
			if(firstRand == 6)
			{
				secendRand = 1;
				for(int i = 0; i < secendRand;i++)
				{
					intPos = new Vector3 (0f,0f,-displayer);
					displayer = displayer +3;
					GameObject inti = GameObject.Instantiate(a6) as GameObject;
					inti.transform.position = intPos;	
				}
			}
			if(firstRand == 7)
			{
				secendRand = 1;
				for(int i = 0; i < secendRand;i++)
				{
					intPos = new Vector3 (0f,0f,-displayer);
					displayer = displayer +3;
					GameObject inti = GameObject.Instantiate(a7) as GameObject;
					inti.transform.position = intPos;	
				}
			}
			if(firstRand == 8)
			{
				secendRand = 1;
				for(int i = 0; i < secendRand;i++)
				{
					intPos = new Vector3 (0f,0f,-displayer);
					displayer = displayer +3;
					GameObject inti = GameObject.Instantiate(a8) as GameObject;
					inti.transform.position = intPos;	
				}
			}
			if(firstRand == 9)
			{
				secendRand = 1;
				for(int i = 0; i < secendRand;i++)
				{
					intPos = new Vector3 (0f,0f,-displayer);
					displayer = displayer +3;
					GameObject inti = GameObject.Instantiate(a9) as GameObject;
					inti.transform.position = intPos;	
				}
			}	
			if(firstRand == 10)
			{
				secendRand = 1;
				for(int i = 0; i < secendRand;i++)
				{
					intPos = new Vector3 (0f,0f,-displayer);
					displayer = displayer +3;
					GameObject inti = GameObject.Instantiate(a10) as GameObject;
					inti.transform.position = intPos;	
				}
			}
			if(firstRand == 11)
			{
				secendRand = 1;
				for(int i = 0; i < secendRand;i++)
				{
					intPos = new Vector3 (0f,0f,-displayer);
					displayer = displayer +3;
					GameObject inti = GameObject.Instantiate(a11) as GameObject;
					inti.transform.position = intPos;	
				}
			}
		}
	}
}
