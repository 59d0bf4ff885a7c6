using UnityEngine;

[System.Serializable]
public class spawnItem{
	public GameObject gamePiece;
	public float likelihood;
	public bool increasesOverTime;
	}


[System.Serializable]
public class script_survivalSpawner : MonoBehaviour {
	
	// controls how often objs are dropped
	public float spawnRate = 2.0f;
	public float startTime;
	/// <summary>
	/// Spawn indexes this directly, so allSpawnItems needs more than 39 entries with the default
	/// value.
	/// </summary>
	public int indexNumberOfSkull = 39;
	
	public float speedIncrement = 0.1f;
	public float increaseIncrement = 0.1f;
	
	
	// gamepieces.
	public spawnItem[] allSpawnItems;
	
	
	
	// START
	public virtual void  Start (){
		// start time
		startTime = Time.time;
		
		// repeatedly spawn gameobjects
		InvokeRepeating("Spawn", Random.Range(.5f, 2.5f), spawnRate);
	}
	
	
	
	// UPDATE
	public virtual void  Update (){
		
	}
	
	
	
	
	public virtual void  Spawn (){
		// if 10 seconds has passed, change the spawn rate, depending on the elapsed time
		if (Time.time - startTime >= 10){
			// Spawn is rescheduled with the new rate, because InvokeRepeating locks its interval
			// when it starts. Example: 2.0 falls to 0.4 after 16 cycles of ten seconds.
			CancelInvoke();
			
			// speed up the fall time
			if (spawnRate > .4f) { spawnRate-=.1f; }
			
			// speed up the falling pieces.
			if (!(GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<LevelManager>().pieceSpeedMultiplier >= 9)){
				GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<LevelManager>().pieceSpeedMultiplier = GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<LevelManager>().pieceSpeedMultiplier + speedIncrement;
				GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<LevelManager>().washRateMultiplier = GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<LevelManager>().washRateMultiplier + speedIncrement*0;
			}
			
			// increase likelyhood of skull landing
			allSpawnItems[indexNumberOfSkull].likelihood = allSpawnItems[indexNumberOfSkull].likelihood + 2;
			
			
			InvokeRepeating("Spawn", 1, spawnRate);
			startTime = Time.time;
		}
		
		
		
		
		// increase likelihood of certain random pieces falling (money)
		for (var i = 0;i < allSpawnItems.Length; i++){
			if (allSpawnItems[i].increasesOverTime){
				allSpawnItems[i].likelihood = allSpawnItems[i].likelihood + increaseIncrement;
			}
		}
		
		
		
		SpawnGamepiece(ChooseGamepieceToSpawn());
	}
	
	
	
	
	
	public virtual void  SpawnGamepiece ( int pieceToSpawn  ){
		var randX = Random.Range(-13f, 13f);
		var spawnPoint = new Vector3(randX, 18+(randX / 3), -.1f);
		var angle = Quaternion.Euler(0,0,180);
		
		GameObject.Instantiate(allSpawnItems[pieceToSpawn].gamePiece, spawnPoint, angle);
	}
	
	
	
	
	
	public virtual int ChooseGamepieceToSpawn (){
		int returnPiece = 0;
		
		// find total weight first
		float totalChance = 0;
		for (var i = 0;i < allSpawnItems.Length;i++) {
			totalChance = totalChance + allSpawnItems[i].likelihood;
		}
		
		
		// one roll, laid over the items' chances in turn
		var randomNumber = Random.Range(0f, 100f);
		float passedChance = 0;
		
		// go through random chances to spawn an object
		for (var i2 = 0;i2 < allSpawnItems.Length;i2++) {
			
			var thisPercentageChance = (allSpawnItems[i2].likelihood/totalChance*100);
			passedChance = passedChance + thisPercentageChance;
			
			if (randomNumber <= passedChance){
				// spawn required object normally
				
				returnPiece = i2;
				break;
			}
		}
		
		
		return returnPiece;
	}
}
