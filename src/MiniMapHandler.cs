/*
 * Keeps a minimap up to date each LateUpdate while the game state is ingameState. The player
 * indicator turns with the player's yaw, and each enemy within mf_MiniMapDistance gets a pooled
 * indicator placed at its x and z offset from the player divided by that distance. The pool grows
 * to the size of the enemy list and never shrinks, and indicators left unused in a frame are moved
 * far off the map. The player is looked up by the Player tag in Start, replacing any inspector
 * value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class MiniMapHandler : MonoBehaviour {

	public GameObject		mg_MapBase;
	public GameObject		mg_Player;
	public GameObject 		mg_PlayerIndicator;
	public GameObject		mg_EnemyIndicator;

	/// <summary>
	/// Serves both as the detection radius and as the scale: an enemy at exactly this distance
	/// lands one local unit from the map centre.
	/// </summary>
	public float 			mf_MiniMapDistance = 20f;

	private Rect 			_BaseImgRect;
	private Vector2 		v_centerPos;

	public List<GameObject> 	_EnemyArray = new List<GameObject>();
	private GameObject 		mg_CurrentLevel;
	private ArrayList 		_arrEnemyIndicator;


	// Use this for initialization
	void Start () 
	{
		v_centerPos = Vector2.zero;
		mg_Player = GameObject.FindGameObjectWithTag("Player");
		mg_CurrentLevel = GameObject.Find("Level");
	}

	// Update is called once per frame
	void LateUpdate () 
	{
		// The minimap updates only while the level is played (GameManger.GameState.ingameState).
		if(GameManger.instance.buttonClick == GameManger.GameState.ingameState)
		{
			UpdateMinimapPositionBasedOnDistanceBetweenEnemyAndPlayer();
		}
	}

	void UpdateMinimapPositionBasedOnDistanceBetweenEnemyAndPlayer()
	{
		Vector3 v_PlayerPos = mg_Player.transform.position;
		Vector3 v_PlayerAngle = mg_Player.transform.localEulerAngles;
		// The z rotation is minus the yaw plus 10: a player yaw of 90 gives -80.
		mg_PlayerIndicator.transform.localEulerAngles = new Vector3(0f,0f,-(v_PlayerAngle.y - 10f));

		if (_EnemyArray == null) {
			return;
		}
		// The pool is grown before positioning, so there is at least one indicator per list entry,
		// null entries included.
		CheckforTotalEnemies (_EnemyArray.Count);
		int iCount = 0;
		foreach (GameObject e in _EnemyArray) {
			if (e == null) 
			{
				continue;
			}

			Vector3 v_EnemyPos = e.transform.position;
			// The distance includes height, while the indicator position below uses only x and z.
			float distance = Vector3.Distance(v_EnemyPos,v_PlayerPos);

			if(distance <= mf_MiniMapDistance)
			{
				float angle = Mathf.Atan2(v_PlayerPos.z - e.transform.position.z, v_PlayerPos.x - e.transform.position.x);
				anglevalueduringCalculation = Mathf.Rad2Deg * angle ;
				if (anglevalueduringCalculation < 0)
				{
					anglevalueduringCalculation += 360;
				}

				else if(anglevalueduringCalculation > 360)
				{
					anglevalueduringCalculation -= 360;
				}

				// With the player at (0,0,0), an enemy at (10,0,5) and a radius of 20, dx and dz
				// become -0.5 and -0.25, putting the indicator at local (0.5, 0.25, -0.5).
				float dx = v_PlayerPos.x - v_EnemyPos.x;
				float dz = v_PlayerPos.z - v_EnemyPos.z;

				dx = dx / mf_MiniMapDistance;
				dz = dz / mf_MiniMapDistance;

				// Indicators are handed out in list order to enemies in range, so one indicator
				// can follow a different enemy from frame to frame.
				if (iCount < _arrEnemyIndicator.Count) {
					GameObject indicator = _arrEnemyIndicator [iCount] as GameObject;
					indicator.transform.localPosition = new Vector3 (-dx, -dz, -0.5f);
					iCount++;
				}
			}
		}

		if(iCount < _arrEnemyIndicator.Count)
		{
			for(int i = iCount; i < _arrEnemyIndicator.Count; i++)
			{
				GameObject indicator = _arrEnemyIndicator[i] as GameObject;
				// Parks each indicator left over this frame far outside the map instead of hiding
				// it.
				indicator.transform.localPosition = new Vector3(10000f,100000f,1f);
			}
		}
	}

	float anglevalueduringCalculation;

	void CheckforTotalEnemies(int iTotalEnemies)
	{
		// The first call creates one indicator per enemy; later calls only add the difference, so
		// the pool matches the largest enemy count seen.
		if(_arrEnemyIndicator == null)
		{
			_arrEnemyIndicator = new ArrayList();
			for(int i = 0; i < iTotalEnemies; i++)
			{
				
				GameObject indicator = Instantiate(mg_EnemyIndicator);
				// Parenting keeps the world position, so the local position is set right after to
				// place the indicator on the map base.
				indicator.transform.parent = mg_MapBase.transform;
				indicator.transform.localPosition = new Vector3(0f,0f,1f);
				_arrEnemyIndicator.Add(indicator);
			}

		}
		else if(iTotalEnemies > _arrEnemyIndicator.Count)
		{
			int diff = iTotalEnemies - _arrEnemyIndicator.Count;
			for(int i = 0; i < diff; i++)
			{
				
				GameObject indicator = Instantiate(mg_EnemyIndicator);
				indicator.transform.parent = mg_MapBase.transform;
				indicator.transform.localPosition = new Vector3(0f,0f,1f);
				_arrEnemyIndicator.Add(indicator);
			}

		}
	}

}
