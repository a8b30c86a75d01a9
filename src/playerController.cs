using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using static Ads;

/// <summary>
/// This script will hanlde player as gameobject down here is List of working
/// 1. set player on action and save state
/// 2. Control players gravity
/// 3. dislay life.
/// 4. check player death.
/// 5. handle collision and trigger.
/// 6. Set particle gameobjects
/// </summary>
public class playerController : MonoBehaviour {

    /// <summary>
    /// Static events raised with null sender and args; listeners need no reference to this player.
    /// </summary>
    public static System.EventHandler IncreaseScore;
    public static System.EventHandler PlayerDead;
    public static System.EventHandler PlayerHit;
    public static System.EventHandler PlayerWait;


    private Transform thisTrans;

    public float playerUpwardsForce = 0;

    public float playerMaxHP = 5;
	public float playerCurrentHP;

    public int playerRebornCount = 1;

    public Text rebronCount;

    public Text textHP;

    public GameController GameControl;
    public UIController UIControl;

    // particle object 
    public GameObject defaultPlayerPrefab, GroundPrefab, crashParticlesPrefab, clickParticlesPrefab, ADDHPParticlesPrefab, EnemyGroupContainer,ItemContainer;

    private GameObject playerModel, clickFX, crashFX,AddHPFX;

    // set currentState of player, use for tell player action
    public enum playerStates { idle, alive, dead };
    /// <summary>
    /// Static and defaults to idle; taps are ignored until it leaves idle.
    /// </summary>
    public static playerStates currentState;

    private GameObject currentCollObject;

    // Use this for initialization
    void Awake () {
        // assing ball model
        SetPlayerModel(defaultPlayerPrefab);

        // set player HP
        playerCurrentHP = playerMaxHP;
        textHP.text = playerCurrentHP + string.Empty;
    }

    // Use this for initialization , assing transform
    void Start () {
        thisTrans = transform;

	}
	
	// Update is called once per frame
	void Update () {
        // Player action control
		if (Input.GetKeyDown(KeyCode.Mouse0) && currentState != playerStates.dead && currentState != playerStates.idle) { 
            // set particle effect
            SetClickFX(clickParticlesPrefab);
            // player Action
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, playerUpwardsForce * 100));
            // Small punch on each tap for feedback.
            iTween.PunchScale(gameObject, iTween.Hash("amount", new Vector3(0.06f, 0.06f, 0),"time", 1.7f,"easetype", iTween.EaseType.linear));
            currentState = playerStates.alive;
            //  play sound
            SoundController.Static.PlayBallUp();
        }

        // Set player position
        this.thisTrans.position = new Vector2(0, thisTrans.position.y);
    }

    // Collision events
    void OnCollisionEnter2D(Collision2D coll)
    {
        // when player death it will not subtract ball HP

        if (currentState == playerStates.dead) { return; }
        if (coll.gameObject.tag == "Enemy")
        {
            // Expects the enemy collider two levels below its group object; that group is hidden
            // on a reborn.
            currentCollObject = coll.gameObject.transform.parent.parent.gameObject;
            subtractHP();
            // Turning the ball into a trigger for 0.5 s stops repeated collision hits from the
            // same obstacle.
            GetComponentInParent<CircleCollider2D>().isTrigger = true;
            Invoke("TriggerDisable", 0.5f);
        }
    }
    void TriggerDisable()
    {
        GetComponentInParent<CircleCollider2D>().isTrigger = false;
    }

    // Enter trigger handler
    void OnTriggerEnter2D(Collider2D coll) { 
                    // Add Score
        if (coll.name.Contains("Score"))
        {
            if (IncreaseScore != null) { IncreaseScore.Invoke(null, null); } // increase score
            // Renaming drops "Score" from the name, so each zone scores only once.
            coll.name = "USED";
        }
        // Add HP
        if (coll.gameObject.tag == "ItemHP" && playerCurrentHP < playerMaxHP)
        {
            // Checked here because AddHP has no cap of its own.
            AddHP();
        }
    }
    public void subtractHP()
    {
        // set crash particle effect
        SetCrashFX(crashParticlesPrefab);
        // play sound
        SoundController.Static.PlayBulbBrokenSound();
        playerCurrentHP--;
        // At zero HP the player either waits for a revive or dies.
        if (playerCurrentHP <= 0)
        {
            playerCurrentHP = 0;
            CheckReborn();
        }
        textHP.text = playerCurrentHP + string.Empty;
    } // mark however will player death

    void CheckReborn() {
        // One advert revive per playerRebornCount; with no ad ready the player dies at once.
        if (Advertisement.IsReady() && playerRebornCount > 0)
        {
            Debug.Log("ADS is ready, Reborn count = "+ playerRebornCount);
            playerRebornCount--;
            UIControl.OnPlayerWaitForReborn();
            // Physics is paused so the ball hangs in place during the countdown.
            GetComponent<Rigidbody2D>().simulated = false;
            currentCollObject.transform.gameObject.SetActive(false);
            StartCoroutine(Timer(10));
        }
        else
        {
            Debug.Log("ADS is NOT ready! CancelReborn");
            CancelReborn();
        }
    }

    void PlayerDie() {
        currentState = playerStates.dead;
        // Physics comes back on so the dead ball falls.
        GetComponent<Rigidbody2D>().simulated = true;
        ResetGroundPosition();
        iTween.PunchPosition(gameObject, iTween.Hash("amount", new Vector3(0.4f, 0, 0), "time", 0.6f, "easetype", iTween.EaseType.easeInOutBounce));
        if (PlayerDead != null) { PlayerDead.Invoke(null, null); } // announce player death and reveal restart button etc.
        SoundController.Static.PlayGameOver();
        // The game-over ad waits 2 s after death.
        Invoke("AdsCount", 2.0f);
        Destroy(EnemyGroupContainer);
        Destroy(ItemContainer);
    }

    public void CancelReborn() {
        PlayerDie();
    } 
    public void Reborn() {
        currentState = playerStates.alive;
        GetComponent<Rigidbody2D>().simulated = true;
        playerCurrentHP = playerMaxHP;
        textHP.text = playerCurrentHP + string.Empty;
        // Ground goes 3 units below the ball, so the revived ball has something under it.
        GroundPrefab.transform.position = new Vector3(0,transform.position.y - 3,0);

    } 
    public void ResetGroundPosition() {
        GroundPrefab.transform.position = new Vector3(0, -1.97f, 0);
    } 

    // Timer
    public IEnumerator Timer(float time)
    {
        
        // With time 10 the label shows 9 down to 0, then -1. RebornNo fires after 10 s, only if
        // the player is still waiting with 0 HP.
        while (time >= 0)
        {
            yield return new WaitForSeconds(1f);
            rebronCount.text = (time - 1).ToString();
            time -= 1;
            if (time == 0 && playerCurrentHP <= 0 && currentState != playerStates.dead && currentState != playerStates.idle)
            {
                UIControl.OnButtonClicks("RebornNo");
            }
        }

    }

    // ADS
    void AdsCount() {
        AdsManger.OnGameOver();
    }
    
    // Set particle effct on player gameobject
    public void SetPlayerModel(GameObject playerPrefab) {
        // Old instance is destroyed first, so at most one of each model or effect exists, parented
        // to the ball.
        if (playerModel != null) { Destroy(playerModel); }
        playerModel = Instantiate(playerPrefab, transform.position, transform.rotation);
        playerModel.transform.parent = transform;
    }
    public void SetClickFX(GameObject clickParticlesPrefab) {
        if (clickFX != null) { Destroy(clickFX); }
        clickFX = Instantiate(clickParticlesPrefab, transform.position, transform.rotation);
        clickFX.transform.parent = transform;
    }
    public void SetCrashFX(GameObject crashParticlesPrefab) {
        if (crashFX != null) { Destroy(crashFX); }
        crashFX = Instantiate(crashParticlesPrefab, transform.position, transform.rotation);
        crashFX.transform.parent = transform;
    }
    public void SetAddHPFX(GameObject ADDHPParticlesPrefab)
    {
        if (AddHPFX != null) { Destroy(AddHPFX); }
        AddHPFX = Instantiate(ADDHPParticlesPrefab, transform.position, transform.rotation);
        AddHPFX.transform.parent = transform;
    }

    // Add HP

    public void AddHP() {
        // set AddHP particle effect
        SetAddHPFX(ADDHPParticlesPrefab); // set player sound effect
        SoundController.Static.PlayeAddHPSound();
        playerCurrentHP++;
        textHP.text = playerCurrentHP + string.Empty;
        GameControl.DestoryItemHP();
    }
}
