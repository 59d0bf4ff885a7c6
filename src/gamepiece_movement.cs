using UnityEngine;

[System.Serializable]
public class gamepiece_movement : MonoBehaviour {
	
	// set values
	public int pieceValue = 5;
	
	// VARIABLES:
	public int currentMass = 5;
	public int massValue = 5;
	public float washRate = 0.7f;
	
	public GameObject[] allDirtTypes;
	public GameObject dirtLayer; // uses random material based on above.
	public GameObject gamemanagerObject;
	
	
	// is it good, bad, or otherwise special?
	public TypesOfEffects pieceEffects;
	public GameObject[] explosionEffects;
	public GameObject[] explosionEffects_mini;
	
	
	// which sound effect does it play when it is collected in the goal?
	public enum_TypesOfSounds collectedSoundType;
	
	
	
	
	
	public virtual void  Start (){
		// find gamemanager
		gamemanagerObject = GameObject.FindGameObjectWithTag("GAMEMANAGER");
		
		// create ash (or whatever) layer as a child of this object.
		dirtLayer = GameObject.Instantiate(allDirtTypes[Random.Range(0, allDirtTypes.Length)], this.transform.position, this.transform.rotation) as GameObject;
		// Parenting makes the dirt layer move with the piece and be destroyed along with it.
		dirtLayer.transform.parent = this.transform;
		
		
		// move the waste to -.15 on the z axis so its in front of the piece.
		var z = -.15f;
		// Only z is changed, so the dirt keeps the piece's x and y but sits in front of it in
		// world space.
		var tempPos = dirtLayer.transform.position;
		tempPos.z = z;
		dirtLayer.transform.position = tempPos;
		
		
		
		// set washingRate to the global wash rate, for timing changes.
		washRate /= gamemanagerObject.GetComponent<LevelManager>().washRateMultiplier;
		// Example: 0.7 / 2 = 0.35, which the clamp raises to 0.5 seconds.
		washRate = Mathf.Clamp(washRate, 0.5f, 25);
		
		// After the clamp above the interval is already between 0.5 and 25, so this second clamp
		// never changes it; washing starts at once and repeats every washRate seconds.
		InvokeRepeating("WashPiece", 0, Mathf.Clamp((washRate / 1), .1f, 25) );
		
		
		
		// no questions.
		PushDownward();
		
		
		
		// show the dirtlayer now
		var newA = 1f;
		// The color is copied, changed and written back, because a field of the material's color
		// cannot be set directly.
		var newCol = dirtLayer.renderer.material.color;
		newCol.a = newA;
		dirtLayer.renderer.material.color = newCol;
	}
	
	
	public virtual void  Update (){
	}
	
	/// <summary>
	/// Each call removes one unit of mass and fades the dirt to match. With massValue 5, alpha goes
	/// 0.8, 0.6 … 0.0 over five calls.
	/// </summary>
	public virtual void  WashPiece (){
		
		float newlayerAlpha = 1;
		
		
		// decrement weight by 1 for each wash.
		currentMass--;
		
		
		// caclulate the new alpha of the dirt layer.
		newlayerAlpha = ((currentMass * 1f) / (massValue * 1));
		
		float new_a = newlayerAlpha;
		Color new_col = dirtLayer.renderer.material.color;
		new_col.a = new_a;
		dirtLayer.renderer.material.color = new_col;
		
		
		// Once the dirt layer is destroyed, later calls would use a missing renderer, so
		// CancelInvoke must stop the repeat here.
		if (currentMass <= 0){
			DestroyObject(dirtLayer, .01f);
			// and here, we would also have the gamepiece explode, to simulate
			// the piece being completely washed away
			
			// We dont do this because that can cause problems with the explosive pieces
			// sooo instead, we just cut power to this washing function, and it should
			// appear to the player that the piece has been washed completly away
			CancelInvoke();
		}
	}
	
	
	
	public virtual void  PushDownward (){
		// push it downward until science lets you build an upward riser
		
		var forceNeeded = new Vector3(Random.Range(-.6f, .6f), -1, 0);
		// The base force is 25 to 124, scaled by the speed multiplier clamped to 1..50, so a
		// multiplier below 1 never slows pieces.
		rigidbody.AddForce(forceNeeded*(75+Random.Range(-50,50)) * Mathf.Clamp(gamemanagerObject.GetComponent<LevelManager>().pieceSpeedMultiplier, 1, 50));
	}
	
	public virtual void  OnTriggerEnter ( Collider otherObject  ){
		
		var gamemanager = gamemanagerObject.GetComponent<LevelManager>();
		// Integer Range gives 1 to 99, so "chance < 51" is true for 50 of 99 values.
		var chance = Random.Range(1,100);
		
		if (otherObject.tag == "GOAL"){
			
			// do actions that depend on this object's trigger effect
			switch (pieceEffects){
			case TypesOfEffects.none:
				// Only effect-free pieces score, and currentMass is passed so the amount left to
				// wash can affect points.
				gamemanager.Points_Add(pieceValue, currentMass);
				break;
			case TypesOfEffects.speedUpAll:
				// speed up *all* gamepieces
				gamemanager.StartCoroutine_Auto(gamemanager.Effect_SpeedUp());
				break;
			case TypesOfEffects.slowDownAll:
				// slow down *all* gamepieces
				gamemanager.StartCoroutine_Auto(gamemanager.Effect_SpeedDown());
				break;
			case TypesOfEffects.moreDirt:
				break;
			case TypesOfEffects.lessDirt:
				break;
			case TypesOfEffects.magnetic:
				// attract all pieces with same collider, repeatedly effect?
				gamemanager.Effect_Magnet();
				break;
			case TypesOfEffects.repulsive:
				// repel all pieces with the same collider, repeatedly? if so, only do for normal effect pieces
				gamemanager.Effect_Repulse();
				break;
			case TypesOfEffects.explosive:
				// These effects use explosionEffects[0], so explosive pieces need at least one
				// entry or this throws.
				gamemanager.StartCoroutine_Auto(gamemanager.Effect_Explosive( this.gameObject, otherObject.transform.position, explosionEffects[0] ));
				break;
			case TypesOfEffects.addTime:
				gamemanager.Effect_AddTime();
				break;
			case TypesOfEffects.collectible:
				break;
			case TypesOfEffects.skull:
				gamemanager.Effect_Skull();
				break;
			case TypesOfEffects.poison:
				gamemanager.Effect_Poison();
				break;
			case TypesOfEffects.moonstone:
				gamemanager.Effect_Moonstone();
				break;
			case TypesOfEffects.explosive_med:
				gamemanager.StartCoroutine_Auto(gamemanager.Effect_Explosive_Med( this.gameObject, otherObject.transform.position, explosionEffects[0] ));
				break;
			case TypesOfEffects.explosive_lrg:
				gamemanager.StartCoroutine_Auto(gamemanager.Effect_Explosive_Large( this.gameObject, otherObject.transform.position, explosionEffects[0] ));
				break;
			case TypesOfEffects.coal:
				break;
			case TypesOfEffects.lead:
				gamemanager.StartCoroutine_Auto(gamemanager.Effect_Lead());
				break;
			case TypesOfEffects.reverse:
				gamemanager.StartCoroutine_Auto(gamemanager.Effect_Reverse());
				break;
			default:
				Debug.Log("gamepiece's ontriggerenter shouldnt have found this effect...");
				break;
			}
			
			// play some object collected sound
			GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent<uimanager>().StartCoroutine_Auto( GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent<uimanager>().PlaySound( GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<LevelManager>().ReturnSoundToPlay(collectedSoundType) ) );
			
			// lastly, destroy this gamepiece.
			GameObject.Destroy (this.gameObject, .5f);
		}
		
		// if hit off screen, destroy
		else if (otherObject.tag == "TRASH"){
			
			// Destroyed right away, unlike the 0.5 second delay for goal catches, which leaves
			// time for the effect and sound.
			Destroy(this.gameObject);
		}
		
		// if hit by an explosion, explode
		else if (otherObject.tag == "EFFECT_EXPLOSION"){
			
			if (pieceEffects == TypesOfEffects.explosive){
				gamemanager.StartCoroutine_Auto(gamemanager.Effect_Explosive( this.gameObject, this.transform.position, explosionEffects[0] ));
			}
			else {
				// Non-explosive pieces need explosionEffects_mini[0] to be assigned, otherwise any
				// explosion hit throws.
				gamemanager.StartCoroutine_Auto(gamemanager.Effect_MiniExplosive( this.gameObject, this.transform.position, explosionEffects_mini[0] ));
			}
		}
		
		
		// if hit by moonstone powerup, slow down
		else if (otherObject.tag == "OBSTACLE_SLOW"){
			
			// OnTriggerExit scales velocity back up by an independent random factor, so entering
			// and then leaving does not exactly restore the speed.
			rigidbody.velocity = rigidbody.velocity*Random.Range(.4f, .9f);
		}
		
		
		// if hit by plutonium, speed up
		else if (otherObject.tag == "OBSTACLE_SLIDE"){
			
			rigidbody.velocity = rigidbody.velocity*Random.Range(1.2f, 1.6f);
		}
		
		
		// if hit by right pusher, spin / move horizontally
		else if (otherObject.tag == "OBSTACLE_PUSHRIGHT"){
			var pushVelocity = rigidbody.velocity;
			pushVelocity.x = pushVelocity.x + 3;
			rigidbody.velocity = pushVelocity;
		}
		
		// if hit by left pusher, spin / move horizontally
		else if (otherObject.tag == "OBSTACLE_PUSHLEFT"){
			var pushVelocity = rigidbody.velocity;
			pushVelocity.x = pushVelocity.x - 3;
			rigidbody.velocity = pushVelocity;
		}
		
		// if hit by either pusher, spin / move horizontally
		else if (otherObject.tag == "OBSTACLE_PUSHRANDOM"){
			
			// do this 50% of the time
			if (chance < 50+1){
				var pushVelocity = rigidbody.velocity;
				pushVelocity.x = pushVelocity.x + 3;
				rigidbody.velocity = pushVelocity;
			}
			else {
				var pushVelocity = rigidbody.velocity;
				pushVelocity.x = pushVelocity.x - 3;
				rigidbody.velocity = pushVelocity;
			}
		}
		
		// if hit by love potion, turn invisible
		else if (otherObject.tag == "OBSTACLE_INVIS"){
			
			var newA = Random.Range(.2f, .8f);
			var newCol = this.renderer.material.color;
			newCol.a = newA;
			this.renderer.material.color = newCol;
		}
		
		// if hit by poison, -mass
		else if (otherObject.tag == "OBSTACLE_HIDE"){
			
			// Doubling massValue while currentMass stays the same lowers the dirt fraction. The
			// alpha is set to 1 here, and the next wash then drops it to currentMass/massValue.
			massValue*=2;
			
			float newA = 1f;
			// The dirt layer may already be destroyed after washing out, so it is checked before
			// use.
			if (dirtLayer){
				var newCol = dirtLayer.renderer.material.color;
				newCol.a = newA;
				dirtLayer.renderer.material.color = newCol;
			}
		}
		
		
		
		// if hit by a crystal..  -100 to 100 points, depending on dice roll
		else if (otherObject.tag == "OBSTACLE_CRYSTAL"){
			// dice sides for all the colored crystals
			var dice = Random.Range(1, 100);
			
			this.transform.renderer.material.mainTexture = otherObject.transform.renderer.material.mainTexture;
			
			// boom pow crystals give no dirt, but crystals
			// in general do.
			pieceEffects = TypesOfEffects.none;
			
			// collected crystals play the small crystal sound
			collectedSoundType = enum_TypesOfSounds.crystalSmall;
			
			// play a *hard* effect on occasion
			if (Random.Range(1,10)>7) { GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent<uimanager>().StartCoroutine_Auto( GameObject.FindGameObjectWithTag("UIMANAGER").GetComponent<uimanager>().PlaySound( GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<LevelManager>().ReturnSoundToPlay(enum_TypesOfSounds.crystalBig) ) ); }
			
			// default
			if (dice <= 25) {
				this.transform.renderer.material.color = new Color(1,0,0,.9f);
				pieceValue = 10;
			}
			// par
			else if (dice <= 50) {
				this.transform.renderer.material.color = new Color(0,1,0,.9f);
				pieceValue = 100;
			
			}
			// minus
			else if (dice <= 75) {
				this.transform.renderer.material.color = new Color(0,0,1,.9f);
				pieceValue = -10;
				
			}
			// minus minus
			else {
				this.transform.renderer.material.color = new Color(.3f,.3f,.3f,.9f);
				pieceValue = -100;
				
			}
			
		}
		
		// warp 50% of the time
		else if (otherObject.tag == "OBSTACLE_WARP"){
			if (chance > 50){
				// Warp moves the piece to anywhere in x -15..15 and y -2.5..12 but keeps its
				// velocity.
				transform.position = new Vector3(Random.Range(-15f,15f),Random.Range(-2.5f,12f),-0.1f);
			}
		}
	}
	
	
	
	public virtual void  OnTriggerExit ( Collider otherObject  ){
		
		if (otherObject.tag == "OBSTACLE_SLOW"){
			rigidbody.velocity = rigidbody.velocity*Random.Range(1.2f, 1.5f);
		}
		else if (otherObject.tag == "OBSTACLE_SLIDE"){
			rigidbody.velocity = rigidbody.velocity/Random.Range(1.2f, 1.6f);
		}
		
		// warp 50% of the time
		else if (otherObject.tag == "OBSTACLE_WARP"){
			var gamemanager = gamemanagerObject.GetComponent<LevelManager>();
			
			if (pieceEffects == TypesOfEffects.explosive_med || pieceEffects == TypesOfEffects.explosive_lrg )
			{
				// Range(1,100) yields 1 to 99, so values 52 to 99 trigger, 48 of 99; large
				// explosive pieces also use the medium explosion here.
				if (Random.Range(1, 100) > 51){
					gamemanager.StartCoroutine_Auto(gamemanager.Effect_Explosive_Med( this.gameObject, otherObject.transform.position, explosionEffects[0] ));
				}
			}
		}
	}
	
	
	
	
	
	
	public virtual void  OnTriggerStay ( Collider otherObject  ){
		// CONTAINMENT - prevent the friction of the inner walls from keeping the
		// pieces floating above the pan base.
		
		if (otherObject.tag == "PAN_INNER"){
			// force inward
			rigidbody.AddForceAtPosition ((transform.position - GameObject.FindGameObjectWithTag("GOAL").transform.position)*-.25f, GameObject.FindGameObjectWithTag("GOAL").transform.position + new Vector3 (0, 1, 0), ForceMode.Acceleration);
			}
		else if (otherObject.tag == "PAN_OUTER"){
			// force inward
			rigidbody.AddForceAtPosition ((transform.position - GameObject.FindGameObjectWithTag("PAN_OUTER").transform.position)*-1, otherObject.transform.position + new Vector3 (0, 5, 0), ForceMode.Acceleration);
		}
	}
}
