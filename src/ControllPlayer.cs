/*
 * Drives the player from two inputs: keyboard keys and the on-screen button methods below both set
 * speed, facing and the head and foot pose numbers. Update turns those numbers into clips on the
 * head and foot child Animators. FixedUpdate probes for ground and for nearby layer-9 enemies,
 * which gate jumping, sitting and the close-range pose. Hits lower HP, which is mirrored in the
 * Health image fill. Death plays Dead, and the ad methods lead either to the game-over panel or to
 * Respawn.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ControllPlayer : MonoBehaviour {

	public Transform pos;
	protected Animator anim;
	protected bool isDie;
	protected GameObject head;
	protected GameObject foot;
	protected Animator animHead;
	protected Animator animFoot;
	/// <summary>
	/// Head pose that Update maps to a clip name, from 0 "idle" to 6 "FireSit". Other values leave
	/// the current clip.
	/// </summary>
	public int sttHead;
	/// <summary>
	/// Foot pose: 0 idle, 1 sit, 2 run, 3 jump.
	/// </summary>
	protected int sttFoot;
	protected float speed;
	protected bool isGrounded;
	protected bool Fire;
	protected bool SitDown;
	public int slDan;
	public int slBoom;
	/// <summary>
	/// Health from 1 (full) downward, written directly into the Health image's fillAmount.
	/// </summary>
	private float HP;

	public Button Health;
	public GameObject canvas;
	public GameObject btnRespawn;

	/// <summary>
	/// These fields are static, so they survive scene reloads. countPlay limits the ad and SDK
	/// start-up to the first Start of the run.
	/// </summary>
	private static SDK.Api.SDKControl sdkControl = null;
	private static int countPlay = 0;

	// Use this for initialization
	void Start () {
		slBoom = 5;
		HP = 1;
		// Child layout used throughout: 0 default head, 1 head used while itemDan ammo lasts, 2
		// foot, 3 ground-probe point.
		head = transform.GetChild(0).gameObject;
		foot = transform.GetChild(2).gameObject;
		animHead = head.GetComponent<Animator>();
		animFoot = foot.GetComponent<Animator>();
		if(countPlay == 0) {
			if (Advertisement.isSupported) Advertisement.Initialize("YOUR_GAME_ID");
			sdkControl = new SDK.Api.SDKControl();
			sdkControl.startSDK("YOUR_APP_ID");
			++countPlay;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// While dead, input, movement, firing and camera clamping all stop. FixedUpdate and
		// OnCollisionEnter2D still run.
		if(!isDie){
			#region animation
			//Head
			switch(sttHead){
			case 0:
				animHead.Play("idle");
				break;
			case 1:
				animHead.Play("Fire");
				break;
			case 2:
				animHead.Play("SitDown");
				break;
			case 3:
				animHead.Play("Jumpt");
				break;
			case 4:
				animHead.Play("NemBoom");
				break;
			case 5:
				animHead.Play("DapChao");
				break;
			case 6:
				animHead.Play("FireSit");
				break;
			default:
				break;
			}
			//Foot
			switch(sttFoot){
			case 0:
				animFoot.Play("idle");
				break;
			case 1:
				animFoot.Play("SitDown");
				break;
			case 2:
				animFoot.Play("Run");
				break;
			case 3:
				animFoot.Play("Jumpt");
				break;
			default:
				break;
			}
			#endregion

			#region dichuyen
			// Run poses are only set on the ground. Right uses a negative speed because orient is
			// flipped by the facing.
			if(Input.GetKey(KeyCode.D) || ClickBtnRight){
				// A firing head keeps its pose; in the air the jump pose set by FixedUpdate stays.
				if(isGrounded){
					if(!Fire)
						sttHead = 0;
					sttFoot = 2;
				}
				speed = -5;
				// Facing y=0, D gives orient left and speed -5, a local step of +5 on x. Facing
				// y=180, the step is -5 on x in the mirrored frame. Either way D moves right in
				// world space and A moves left.
				orient = transform.eulerAngles.y==0? Vector3.left:Vector3.right;
			}
			// Key release stops movement; DropButtonLeft and DropButtonRight do the same for the
			// on-screen buttons.
			if(Input.GetKeyUp(KeyCode.D)){
				sttHead = 0;
				sttFoot = 0;
				speed = 0;
			}
			if(Input.GetKey(KeyCode.A) || ClickBtnLeft){
				if(isGrounded){
					if(!Fire)
						sttHead = 0;
					sttFoot = 2;
				}
				speed = 5;
				orient = transform.eulerAngles.y==0? Vector3.left:Vector3.right;
			}
			if(Input.GetKeyUp(KeyCode.A)){
				sttHead = 0;
				sttFoot = 0;
				speed = 0;
			}
			if(Input.GetKeyDown(KeyCode.W)){
				if(isGrounded){
					// This replaces the whole velocity, but horizontal motion comes from
					// Translate, not the body.
					GetComponent<Rigidbody2D>().velocity = Vector2.up * 7;
					sttHead = 3;
					sttFoot = 3;
				}
			}
			if(Input.GetKeyDown(KeyCode.S)){
				if(isGrounded){
					sttHead = 2;
					sttFoot = 1;
					SitDown = true;
				}
			}
			else if(Input.GetKeyUp(KeyCode.S)){
				sttHead = sttFoot = 0;
				SitDown = false;
			}
			transform.Translate(orient * speed * Time.deltaTime);
			#endregion

			#region Fire
			if(TouchFire){
				if(SitDown)
					sttHead = 6;
				else if(Chem)	
					sttHead = 5;
				else{
					// Each touch outside the lower-left region turns the player toward it and
					// tilts the head. With no touches the head still goes to the fire pose,
					// unaimed.
					int touchCount = Input.touchCount;
					if(touchCount>0){
						for(int i =0; i<touchCount; i++){
							Touch touch = Input.GetTouch(i);
							// This local pos hides the field, so the aim origin has to be read as
							// this.pos.
							Vector3 pos = Camera.main.ScreenToWorldPoint(touch.position);								
							if(pos.x<Camera.main.transform.position.x - 3.5f && pos.y <Camera.main.transform.position.y -1.2f)
								continue;							
							if(pos.x > transform.position.x){
								transform.eulerAngles = new Vector3(0,180,0);
								// Goc gives an angle within -90..90 whichever side the touch is
								// on, so it is negated for the mirrored facing. Example: origin
								// (0,0), touch (2,2) gives slope 1, 45°, head z -45. The int cast
								// truncates.
								head.transform.localEulerAngles = new Vector3(0, 0, (int)Goc(this.pos.position, pos) * -1);
							}
							else {
								transform.eulerAngles = Vector3.zero;								
								head.transform.localEulerAngles = new Vector3 (0, 0, (int)Goc (this.pos.position, pos));
							}
							
							sttHead = 1;						
						}					
					}		
					Fire = true;
					sttHead = 1;
				}
			}
			#endregion

			// HetDan makes this switch back to head child 0 happen once per emptied supply; an
			// itemDan pickup clears it.
			if(slDan<=0 && !HetDan){
				HetDan = true;
				transform.GetChild(0).gameObject.SetActive(true);
				transform.GetChild(1).gameObject.SetActive(false);

				head = transform.GetChild(0).gameObject;
				animHead = head.GetComponent<Animator>();
			}

			// Keeps the player within 6.5 units of the camera's x on either side.
			if(transform.position.x<Camera.main.transform.position.x- 6.5f)
				transform.position = new Vector3(Camera.main.transform.position.x - 6.5f, transform.position.y, 0);
			if(transform.position.x>Camera.main.transform.position.x+6.5f)
				transform.position = new Vector3(Camera.main.transform.position.x + 6.5f, transform.position.y, 0);

			#region anroid
			if(Input.GetKeyDown(KeyCode.Escape))
				Application.Quit();
			#endregion
		}
	}
	void FixedUpdate(){
		#region jump top
		// Grounded means a layer-8 or layer-12 collider within 0.5 of child 3. In the air the jump
		// pose is set, but a firing head keeps its pose.
		if(Physics2D.OverlapCircle(transform.GetChild(3).position, .5f, 1<<8)!=null || Physics2D.OverlapCircle(transform.GetChild(3).position, .5f, 1<<12)!=null ){
			isGrounded = true;
		}
		else{
			isGrounded =false;
			if(!Fire)
				sttHead = 3;
			sttFoot = 3;
		}
		// Chem is true when any layer-9 collider is within 1 unit. Firing then uses pose 5, and
		// releasing fire leaves the head angle as it is.
		if(Physics2D.OverlapCircle(transform.position, 1f, 1<<9)!=null){
			Chem = true;
		}
		else{
			Chem = false;
		}
		#endregion
	}
	#region goc
	/// <summary>
	/// When both points share an x, the float division gives ±infinity and the result is ±90°.
	/// Identical points give NaN.
	/// </summary>
	public float Goc(Vector3 first, Vector3 next){
		float k = (next.y - first.y)/(next.x - first.x);
		float g = Mathf.Atan (k);  
		return g * Mathf.Rad2Deg;
	}
	#endregion

	/// <summary>
	/// Pickups and hazards: itemDan sets 200 rounds and swaps to head child 1, itemBoom resets
	/// bombs to 5, and BoxDie kills at once.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coli){
		if(coli.gameObject.CompareTag("itemDan")){
			Destroy(coli.gameObject);
			HetDan = false;
			slDan = 200;

			transform.GetChild(0).gameObject.SetActive(false);

			transform.GetChild(1).gameObject.SetActive(true);

			head = transform.GetChild(1).gameObject;
			animHead = head.GetComponent<Animator>();
		}
		else if(coli.gameObject.CompareTag("itemBoom")){
			Destroy(coli.gameObject);
			slBoom = 5;
		}
		else if(coli.gameObject.CompareTag("BoxDie")){
			HP = 0;
			Health.image.fillAmount = HP;
			Dead();
		}
	}
	void OnTriggerEnter2D(Collider2D coli){
		if(!isDie){
			if(coli.gameObject.CompareTag("ground")){
				if(isGrounded)
					sttHead = sttFoot = 0;
			}
			else if(coli.CompareTag("Respawn")){
				// The chained assignment zeroes both sttFoot and speed, and clearing the
				// right-button flag stops a held button from pushing past the marker.
				speed = sttFoot = 0;
				ClickBtnRight = false;
			}
			else if(coli.CompareTag("BulletEnemy") || coli.CompareTag("BoomEnemy")){
				// At 0.02 per hit, full health lasts about 50 of these hits; at 0.05, the hits
				// below take about 20.
				HP -= 0.02f;
				Health.image.fillAmount = HP;
				if(HP<=0)
					Dead();
			}
			else if(coli.CompareTag("BoomBoss") || coli.CompareTag("KnifeEnemy")){
				HP -= 0.05f;
				Health.image.fillAmount = HP;
				if(HP<=0)
					Dead();
			}
		}
	}
	/// <summary>
	/// Hides both heads and the foot (children 0–2) and shows the body's own sprite and Animator
	/// for the Dead clip.
	/// </summary>
	void Dead(){
		isDie = true;
		for(int i =0; i<3; i++){
			transform.GetChild(i).gameObject.SetActive(false);
		}
		GetComponent<SpriteRenderer>().enabled = true;
		GetComponent<Animator>().enabled = true;
		GetComponent<Animator>().Play("Dead");
	}
	void ShowAds5s(){
		// Removes every layer-9 collider within 5 units before the ad.
		Collider2D[] col = Physics2D.OverlapCircleAll(transform.position, 5f, 1<<9);
		if(col.Length > 0){
			for(int i =0; i<col.Length; i++){
				Destroy(col[i].gameObject);
			}
		}

		// With no ad available, game over comes at once; otherwise HandleShowResult brings it
		// after the ad, whatever the result.
		if (Advertisement.isSupported && Advertisement.IsReady())
		{
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			Advertisement.Show("video", options);
		}
		else{
			gOver();
		}
	}
	public void ShowAds25s(){
		// If no ad is ready nothing happens; any result of a shown ad leads to Respawn.
		if (Advertisement.isSupported && Advertisement.IsReady())
		{
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult2;
			Advertisement.Show("rewardedVideo", options);
		}
	}
	public void RePlaygame(){
		// Reloads map1; static fields such as countPlay keep their values across the load.
		Application.LoadLevel("map1");
	}
	void gOver(){
		canvas.transform.GetChild(0).gameObject.SetActive(false);
		canvas.transform.GetChild(1).gameObject.SetActive(false);
		canvas.transform.GetChild(2).gameObject.SetActive(true);
	}
	/// <summary>
	/// Brings back head child 0 and the foot, not child 1. It also restores full HP, places the
	/// player 2 units to the right at height 3 and swaps the game-over panel back for the play
	/// panels.
	/// </summary>
	void Respawn(){
		isDie = false;
		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<Animator>().enabled = false;

		transform.GetChild(0).gameObject.SetActive(true);
		transform.GetChild(2).gameObject.SetActive(true);

		head = transform.GetChild(0).gameObject;
		animHead = head.GetComponent<Animator>();

		HP = 1;
		Health.image.fillAmount = HP;
		transform.position = new Vector3(transform.position.x + 2f, 3, 0);
		btnRespawn.SetActive(false);

		canvas.transform.GetChild(0).gameObject.SetActive(true);
		canvas.transform.GetChild(1).gameObject.SetActive(true);
		canvas.transform.GetChild(2).gameObject.SetActive(false);
	}
	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
		case ShowResult.Skipped:
		case ShowResult.Failed:
			gOver();
			break;
		}
	}
	void HandleShowResult2(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
		case ShowResult.Skipped:
		case ShowResult.Failed:
			Respawn();
			break;
		}
	}
	#region Button
	/// <summary>
	/// Movement direction for Translate; it is zero until the first move input.
	/// </summary>
	protected Vector3 orient;
	/// <summary>
	/// On-screen versions of W, S press and S release.
	/// </summary>
	public void PressButtonUp(){
		if(isGrounded){
			GetComponent<Rigidbody2D>().velocity = Vector2.up * 7;
			sttHead = 3;
			sttFoot = 3;
		}
	}
	public void PressButtonDown(){
		if(isGrounded){
			sttHead = 2;
			sttFoot = 1;
			SitDown = true;
		}
	}
	public void DropButtonDown(){
		sttFoot = sttHead = 0;
		SitDown = false;
	}
	#region move
	protected bool ClickBtnLeft;
	protected bool ClickBtnRight;
	/// <summary>
	/// These flags are read each frame by Update, so holding a button keeps moving; releasing it
	/// zeroes speed and pose.
	/// </summary>
	public void PressButtonLeft(){
		ClickBtnLeft = true;
	}
	public void DropButtonLeft(){
		ClickBtnLeft = false;
		sttHead = 0;
		sttFoot = 0;
		speed = 0;
	}
	public void PressButtonRight(){
		ClickBtnRight = true;
	}
	public void DropButtonRight(){
		ClickBtnRight = false;
		sttHead = 0;
		sttFoot = 0;
		speed = 0;
	}
	#endregion
	#region Fire
	protected bool TouchFire;
	protected bool Chem;
	private bool HetDan;
	public void PressTouchFire(){
		Fire = true;
		TouchFire = true;
	}
	/// <summary>
	/// Restores the sit pose, or idles and levels the head unless an enemy is within reach.
	/// </summary>
	public void DropTouchFire(){
		TouchFire = false;
		Fire = false;
		if(SitDown)
			sttHead = 2;
		else if(!Chem){
			sttHead = 0;
			head.transform.localEulerAngles = Vector3.zero;
		}
	}
	/// <summary>
	/// Pose 4 plays the throw clip on the head; bomb spawning and counting are in
	/// HeadPlayer.DapBoom.
	/// </summary>
	public void BoomThrow(){
		Fire = true;
		sttHead = 4;

	}
	#endregion
	#endregion
}
