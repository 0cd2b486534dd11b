/*
 * Runs the main menu: the stage pages, one level grid shared by all three stages, a three-car
 * carousel with coin purchases, and the menu buttons. All progress and choices are kept in
 * PlayerPrefs keys. Start resets the view flags and puts the carousel on car 0. Update then runs
 * every frame: it reads the coins and unlock flags again, writes Car and SelectedCar from
 * whichever car objects are active, and repaints the level grid for the stage chosen through
 * StageNum. The button handlers only write keys and toggle objects, so Update shows most purchases
 * on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;
using UnityEngine.Advertisements;


public class LevelUnlock : MonoBehaviour
{

	//LevelUnLock
	public Button[] LevelBtns;
	/// <summary>
	/// Indexed by stage, 0 to 2. Once a stage's flag is set, Update hides StagesUnlocked[i] and
	/// makes the Button on UnLockedStages[i] interactable.
	/// </summary>
	public Button[] StagesUnlocked;
	Button btn;
    public Button[] upGradeBnt;
    public Button upGrade;
    public Button nextLevel;
    public Button backLevel;
    public Button nextCars;
    public Button backCars;
    /// <summary>
    /// Toggled together with the StagesSelection pages 0 and 1, so each page shows only one of the
    /// two arrows.
    /// </summary>
    public Button[] nextAndBack;
    public Button startButton;
    //Level Image Lock/UnLock
    public Image[] UnLock;
	public Image[] UnLockedStages;
	/// <summary>
	/// Lock, UnLock and LevelBtns are parallel arrays indexed by level. Every stage manager indexes
	/// all three with the same number, so they must have the same length.
	/// </summary>
	public Image[] Lock;
	Image bntimage;
    Image lockimages;

    public Image[] carUnlock;
    //Coins On Menu Scene
    public Text[] coinsText;
    /// <summary>
    /// Six price labels, written once in Start.
    /// </summary>
    public Text[] coinsTextUnlock;
    // Car Buttons
    public GameObject[] carButtton;
    /// <summary>
    /// carSelection and carSelectionUp are both indexed by car, 0 to 2. Each carousel step
    /// activates one entry of each and deactivates the other two.
    /// </summary>
    public GameObject[] carSelection;
    public GameObject radCarActive;
    public GameObject FoxyCarActive;
    public GameObject trackCarActive;
    public GameObject radCar;
    public GameObject foxyCar;
    public GameObject trackCar;
    public GameObject LevelSelectionPalen;
    public GameObject[] carSelectionUp;
    public GameObject[] levelSelectionPalen;
    public GameObject BgMusic;
	public GameObject[] StagesSelection;

	GameManager gameManager;
	/// <summary>
	/// Stays 0 until StageNum sets it, and while it is 0 Update repaints no level grid.
	/// </summary>
	public int StageNumber;
	/// <summary>
	/// Cars is the index of the car on screen after the last Nextcarr or BackCarr, and 0 from
	/// Start. Update checks it every frame to turn on upgrade and start once that car is bought.
	/// </summary>
	private int stagesUnlocked,Cars,unlockedLevels;
    /// <summary>
    /// Start replaces any value assigned here with the AudioSource found on this GameObject.
    /// </summary>
    public AudioSource audioSource;
    public AudioClip levelSound,buttonSound,startMenu;
    public Scrollbar scrolbar;
	int coins;

	// Use this for initialization
	void Start ()
	{
        // coins holds the balance. Update reads it again from the stored Coins every frame, so the
        // labels follow the purchases below.
        coins = coins+ PlayerPrefs.GetInt("Coins",0);
        // This is the same value BackStage sets, so the menu opens on the first stage page at the
        // position BackStage returns to.
        scrolbar.value = 0.58f;
        nextAndBack[0].gameObject.SetActive(true);
        nextAndBack[1].gameObject.SetActive(false);
		StagesSelection[0].SetActive(true);
		StagesSelection[1].SetActive(false);
        // Writing 0 and reading it straight back means this branch always runs on scene start.
        // The field Cars stays 0 until Nextcarr or BackCarr assigns it.
        PlayerPrefs.SetInt("carSelection", 0);

        if (PlayerPrefs.GetInt("carSelection") == 0)
        {
            backCars.gameObject.SetActive(false);
            carSelection[0].gameObject.SetActive(true);
            upGrade.interactable = true;
            carSelectionUp[0].SetActive(true);
            carSelectionUp[1].SetActive(false);
            carSelectionUp[2].SetActive(false);
            PlayerPrefs.SetInt("carSelection", 1);
            startButton.gameObject.SetActive(true);
        }
        // These lines repeat the car 0 view that the branch above already set.
        carSelection[0].gameObject.SetActive(true);
        carSelection[1].gameObject.SetActive(false);
        carSelection[2].gameObject.SetActive(false);
        upGrade.interactable = true;
        backCars.gameObject.SetActive(false);

        // Reset to 0 on every scene start. No code in this class reads it.
        PlayerPrefs.SetInt("carCounter1", 0);



        PlayerPrefs.GetInt("stagesUnlock", 0);
		PlayerPrefs.GetInt("Counter",0);
        PlayerPrefs.GetInt("Counter1",0 );
		PlayerPrefs.GetInt("Counter2",0);
        PlayerPrefs.GetInt("Level", 0);
        PlayerPrefs.GetInt("Level1",0);
        PlayerPrefs.GetInt("Level2", 0);
       // Resetting this to 0 makes Update open stage 0's button every frame, so the first stage is
       // always playable.
       PlayerPrefs.SetInt("stagesUnlockedImage",0);
        audioSource = GetComponent<AudioSource>();
        // A Music value of 1 turns the music off. A missing key reads as 0, so music plays by
        // default.
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            BgMusic.SetActive(false);
        }
        else
        {
            BgMusic.SetActive(true);
        }

        // LevelOpen is a one-shot request. It is cleared as soon as it is used, so only the next
        // menu load opens straight into the level panel.
        if (PlayerPrefs.GetInt("LevelOpen") == 1)
        {
            LevelSelectionPalen.SetActive(true);
            PlayerPrefs.SetInt("LevelOpen", 0);

		}

        // The label text is fixed here, but the charges are set in UnlockWinter (10000),
        // UnlockDesert (20000), UnlockFoxyCar (5000) and UnlockTarck (10000). A price change must
        // be made in both places.
        coinsTextUnlock[0].text = "20000";
        coinsTextUnlock[1].text = "10000";
        coinsTextUnlock[2].text = "5000";
        coinsTextUnlock[3].text = "10000";
        coinsTextUnlock[4].text = "20000";
        coinsTextUnlock[5].text = "10000";

        nextLevel.gameObject.SetActive(true);
        backLevel.gameObject.SetActive(false);
      

     
    }

	// Update is called once per frame
	void Update ()
	{
        // This refreshes every frame from the stored Coins, so all four labels show the balance now.
        coins = PlayerPrefs.GetInt("Coins",0);
        coinsText[0].text = coins.ToString();
        coinsText[1].text = coins.ToString();
        coinsText[2].text = coins.ToString();
        coinsText[3].text = coins.ToString();
       
        print("Coins -----" + coins);
        // Car follows the car object that is active. The foxy and track cars only count once
        // bought, so a locked car on screen leaves Car at its previous value. UnlockFoxyCar sets
        // both UnlockCarImages and Carone, and either one counts.
        if (radCarActive.activeInHierarchy)
        {
            PlayerPrefs.SetInt("Car", 0);

        }
        else if (FoxyCarActive.activeInHierarchy && PlayerPrefs.GetInt("UnlockCarImages") == 1)
        {
            PlayerPrefs.SetInt("Car", 1);
        }
        else if (FoxyCarActive.activeInHierarchy && PlayerPrefs.GetInt("Carone") == 1)
        {
            PlayerPrefs.SetInt("Car", 1);
        }
       else if (trackCarActive.activeInHierarchy && PlayerPrefs.GetInt("UnlockCarImage") == 1)
        {
            PlayerPrefs.SetInt("Car", 2);
        }


        // This runs every frame while Cars is 1. After UnlockFoxyCar sets UnlockCarImages, the
        // next frame turns back on the upgrade and start buttons that Nextcarr disabled for the
        // locked car.
        if (Cars==1 && PlayerPrefs.GetInt("UnlockCarImages")==1)
        {
            backCars.gameObject.SetActive(true);
            carSelection[0].gameObject.SetActive(false);
            carSelection[1].gameObject.SetActive(true);
            upGrade.interactable = true;
            carSelectionUp[1].SetActive(true);
            carSelectionUp[0].SetActive(false);
            carSelectionUp[2].SetActive(false);
            startButton.gameObject.SetActive(true);
            print("@@@@@@@@@@@@@@@@@@");
        }
        // The same re-check for car 2, which turns on once UnlockTarck sets UnlockCarImage.
        if (Cars == 2 && PlayerPrefs.GetInt("UnlockCarImage") == 1)
        {
            backCars.gameObject.SetActive(true);
            carSelection[2].gameObject.SetActive(true);
            carSelection[1].gameObject.SetActive(false);
            carSelection[0].gameObject.SetActive(false);
            nextCars.gameObject.SetActive(false);
            upGrade.interactable = true;
            carSelectionUp[2].SetActive(true);
            carSelectionUp[0].SetActive(false);
            carSelectionUp[1].SetActive(false);
            startButton.gameObject.SetActive(true);
            print("%%%%%%%%%%%%");
        }
        // SelectedCar ignores the lock flags. It takes the first active object in the order rad,
        // foxy, track.
        if (radCar.activeInHierarchy)
        {
            PlayerPrefs.SetInt("SelectedCar",0);
        }
       else if(foxyCar.activeInHierarchy)
        {
            PlayerPrefs.SetInt("SelectedCar", 1);
        }
       else if (trackCar.activeInHierarchy)
        {
            PlayerPrefs.SetInt("SelectedCar", 2);
        }
        // For example, after UnlockWinter stores stagesUnlockedImageWinter = 1, StagesUnlocked[1]
        // is hidden from the next frame and UnLockedStages[1] can be pressed. This class only ever
        // sets the two purchase flags to 1.
        if (PlayerPrefs.GetInt("stagesUnlockedImage") == 0)
        {
            StagesUnlocked[0].gameObject.SetActive(false);
             btn = UnLockedStages[0].GetComponent<Button>();
            btn.interactable = true; 
        }
        if (PlayerPrefs.GetInt("stagesUnlockedImageWinter") == 1)
        {
            StagesUnlocked[1].gameObject.SetActive(false);
            btn = UnLockedStages[1].GetComponent<Button>();
            btn.interactable = true;
        }
       if(PlayerPrefs.GetInt("stagesUnlockedImages") == 1)
        {
            StagesUnlocked[2].gameObject.SetActive(false);
            btn = UnLockedStages[2].GetComponent<Button>();
            btn.interactable = true;
        }
        // The grid is repainted every frame from the chosen stage's counter, so a counter change
        // shows up without reopening the panel.
        if (StageNumber == 1)
        {
            Stage1Manager();
        }
        if (StageNumber == 2)
        {
            Stage2Manager();

        }
        if (StageNumber == 3)
        {
            Stage3Manager();

        }
        // Which overlay is hidden depends on UnlockCarImages: carUnlock[0] while it is 0,
        // carUnlock[1] once it is 1. No code here shows these images again.
        if (PlayerPrefs.GetInt("UnlockCarImages")==0)
        {
            carUnlock[0].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockCarImages") == 1)
        {
            carUnlock[1].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockCarImage") == 1)
        {
            carUnlock[2].gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// A value of 1, 2 or 3 selects the stage manager Update calls. Any other number leaves the
	/// grid as it was last painted.
	/// </summary>
	public void StageNum(int num)
	{
		StageNumber = num;
		print ("Current Stage" + num);
	}

	/// <summary>
	/// Counter is the index of the last open level. For Counter = 2, buttons 0 to 2 can be pressed,
	/// UnLock images show on levels 3 and up, and Lock shows only on level 2. Counter must stay
	/// below the array length, or indexing throws.
	/// </summary>
	public void Stage1Manager()
	{
	
		for (int m = 0; m <= PlayerPrefs.GetInt("Counter"); m++) {
			LevelBtns [m].interactable = true;
			Lock [m].enabled = false;
			UnLock [m].enabled = false;
		}

		for (int c2 = PlayerPrefs.GetInt("Counter")+1 ; c2 < UnLock.Length; c2++)
		{
			UnLock[c2].enabled = true;
            
        }
		for (int m = PlayerPrefs.GetInt("Counter") +1; m < LevelBtns.Length; m++) {
			LevelBtns [m].interactable = false;
			Lock [m].enabled = false;
		}
		// This loop runs once and marks only the current level. The loops above have already
		// cleared Lock everywhere else.
		for (int m = PlayerPrefs.GetInt ("Counter"); m <= PlayerPrefs.GetInt ("Counter"); m++) {
			Lock [m].enabled = true;
		}
	}
	/// <summary>
	/// Here Counter1 is a count of open levels, one more than the index Stage1 uses. For Counter1 =
	/// 1 (after UnlockWinter), button 0 works, UnLock shows from level 1, and Lock shows on levels
	/// 0 and 1. The last loop reads Lock[Counter1-1], so Counter1 must be at least 1 and below
	/// Lock's length.
	/// </summary>
	public void Stage2Manager()
	{
		for (int m = 0; m <= PlayerPrefs.GetInt("Counter1")-1; m++) {
			LevelBtns [m].interactable = true;
			Lock [m].enabled = false;
			UnLock [m].enabled = false;
		}


        

		for (int c2 = PlayerPrefs.GetInt("Counter1"); c2 < UnLock.Length ; c2++)
		{
			UnLock[c2].enabled = true;
           
		}
		for (int m = PlayerPrefs.GetInt("Counter1"); m < LevelBtns.Length; m++) {
			LevelBtns [m].interactable = false;
			Lock [m].enabled = false;
		}
		for (int m = PlayerPrefs.GetInt ("Counter1")-1; m <= PlayerPrefs.GetInt ("Counter1"); m++) {
			Lock [m].enabled = true;
		}
	}
	/// <summary>
	/// Works like Stage2Manager but uses Counter2, which UnlockDesert sets to 1.
	/// </summary>
	public void Stage3Manager()
	{
		for (int m = 0; m <= PlayerPrefs.GetInt("Counter2")-1; m++) {
			LevelBtns [m].interactable = true;
			Lock [m].enabled = false;
			UnLock [m].enabled = false;
		}

		// The bound tests Counter2, not c2. From 16 upward the whole loop is skipped, so no UnLock
		// image is switched on.
		for (int c2 = PlayerPrefs.GetInt("Counter2") ; c2 < UnLock.Length && PlayerPrefs.GetInt("Counter2") <= 15 ; c2++)
		{
			UnLock[c2].enabled = true;
           
		}
		for (int m = PlayerPrefs.GetInt("Counter2") ; m < LevelBtns.Length ; m++) {
			LevelBtns [m].interactable = false;
			Lock [m].enabled = false;
		}
		for (int m = PlayerPrefs.GetInt ("Counter2")-1; m <= PlayerPrefs.GetInt ("Counter2"); m++) {
			Lock [m].enabled = true;
		}
	}

	/// <summary>
	/// stagesUnlock chooses which key ButtonLevelN writes: 1 writes Level, 2 writes Level1, 3
	/// writes Level2.
	/// </summary>
	public void SelectedUnlockedStagesHill()
	{
		PlayerPrefs.SetInt ("stagesUnlock",1);
	}
	public void SelectedUnlockedStageDesert()
	{
		PlayerPrefs.SetInt ("stagesUnlock",2);
	}
	public void SelectedUnlockedStageWinter()
	{
		PlayerPrefs.SetInt ("stagesUnlock",3);
	}

	
    public void UnlockWinter()
    {

        // This sets the flag Update uses to open stage 1 and sets Counter1 to 1 for Stage2Manager.
        // Below 10000 coins nothing happens. A second call with enough coins charges again and
        // sets Counter1 back to 1.
        if (PlayerPrefs.GetInt("Coins") >= 10000)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 10000);
            PlayerPrefs.SetInt("stagesUnlockedImageWinter", 1);
            PlayerPrefs.SetInt("Counter1", 1);
        }
    }
    public void UnlockDesert()
    {

        // This opens stage 2 through stagesUnlockedImages and sets Counter2 to 1. The balance
        // check and the repeat behaviour match UnlockWinter.
        if (PlayerPrefs.GetInt("Coins") >= 20000)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 20000);
            PlayerPrefs.SetInt("stagesUnlockedImages", 1);
            PlayerPrefs.SetInt("Counter2", 1);
        }
    }

	public void ButtonLevel1()
	{
		// Level numbers stored here start at 1, while LevelBtns starts at 0. If stagesUnlock is 0
		// or any value other than 1 to 3, nothing is written. Each ButtonLevelN works the same way
		// with its own N.
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",1);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",1);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",1);
			break;
		}
	}
	public void ButtonLevel2()
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",2);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",2);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",2);
			break;
		}
	}

	public void ButtonLevel3()
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",3);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",3);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",3);
			break;
		}
	}

	public void ButtonLevel4()
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",4);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",4);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",4);
			break;
		}
	}

	public void ButtonLevel5()	
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",5);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",5);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",5);
			break;
		}
	}

	public void ButtonLevel6()	
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",6);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",6);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",6);
			break;
		}
	}

	public void ButtonLevel7()	
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",7);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",7);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",7);
			break;
		}
	}

	public void ButtonLevel8()	
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",8);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",8);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",8);
			break;
		}
	}

	public void ButtonLevel9()	
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",9);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",9);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",9);
			break;
		}
	}
	
	public void ButtonLevel10()	
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",10);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",10);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",10);
			break;
		}
	}
	
	public void ButtonLevel11()	
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",11);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",11);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",11);
			break;
		}
	}

	public void ButtonLevel12()	
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",12);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",12);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",12);
			break;
		}
	}

	public void ButtonLevel13()	
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",13);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",13);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",13);
			break;
		}
	}

	public void ButtonLevel14()	
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",14);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",14);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",14);
			break;
		}
	}

	public void ButtonLevel15()	
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",15);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",15);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",15);
			break;
		}
	}
	
	public void ButtonLevel16()	
	{
		switch(PlayerPrefs.GetInt("stagesUnlock"))
		{
		case 1:
			PlayerPrefs.SetInt("Level",16);
			break;

		case 2:
			PlayerPrefs.SetInt("Level1",16);
			break;

		case 3:
			PlayerPrefs.SetInt("Level2",16);
			break;
		}
	}

	public void RadCar()
	{
		// These write Car without checking locks. Update rewrites Car every frame while one of its
		// car conditions holds, so these values last only while none of those conditions holds.
		PlayerPrefs.SetInt ("Car",0);
	}

	public void FoxyCar()
	{
		PlayerPrefs.SetInt ("Car",1);
	}

	public void MosterCar()
	{
		PlayerPrefs.SetInt ("Car",2);
	}

    //Car Lock
    public void UnlockFoxyCar()
    {

        // Costs 5000. It sets both UnlockCarImages and Carone, and Update's foxy check accepts
        // either. The start button is left for Update's Cars == 1 branch to turn on on the next
        // frame.
        if (PlayerPrefs.GetInt("Coins") >= 5000)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 5000);
            PlayerPrefs.SetInt("Car", 1);
            PlayerPrefs.SetInt("UnlockCarImages", 1);
            upGrade.interactable = true;
            carSelectionUp[1].SetActive(true);
            carSelectionUp[0].SetActive(false);
            carSelectionUp[2].SetActive(false);
            PlayerPrefs.SetInt("SelectedCar", 1);
            PlayerPrefs.SetInt("Carone", 1);
        }
    }

    public void UnlockTarck()
    {

        // Costs 10000. UnlockCarImage drives Update's car 2 branch and hides carUnlock[2].
        if (PlayerPrefs.GetInt("Coins") >= 10000)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 10000);
            PlayerPrefs.SetInt("Car", 2);
            PlayerPrefs.SetInt("UnlockCarImage", 1);
            upGrade.interactable = true;
            carSelectionUp[2].SetActive(true);
            carSelectionUp[0].SetActive(false);
            carSelectionUp[1].SetActive(false);
            PlayerPrefs.SetInt("SelectedCar", 2);
        }
    }

    // Level Slectionm Right Left Button
    public void NextLevelCheck()
    {
        // Writing 0 and reading it back makes the branch always run and switch to level page 1.
        // BackLevelCheck only acts when NextLeve is 1.
        PlayerPrefs.SetInt("NextLeve", 0);
        if (PlayerPrefs.GetInt("NextLeve") == 0)
        {
            levelSelectionPalen[0].SetActive(false);
            levelSelectionPalen[1].SetActive(true);
            nextLevel.gameObject.SetActive(false);
            backLevel.gameObject.SetActive(true);
            PlayerPrefs.SetInt("NextLeve", 1);
        }
    }
    public void BackLevelCheck()
    {
        if (PlayerPrefs.GetInt("NextLeve") == 1)
        {
            levelSelectionPalen[0].SetActive(true);
            levelSelectionPalen[1].SetActive(false);
            PlayerPrefs.SetInt("NextLeve", 0);
            nextLevel.gameObject.SetActive(true);
            backLevel.gameObject.SetActive(false);
        }
    }

    public void ButtonsSound()
    {
        // A Sound value of 0 means sound is on, and a missing key reads as 0.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioSource.PlayOneShot(buttonSound);
        }
    }

    public void Exit()
    {
        // Application.Quit has no effect when running in the Unity editor.
        Application.Quit();

    }

	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.games.hill.climb.stunt.racing.adventure");
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void Privacy()
    {
        Application.OpenURL("https://privacy.example/policy");
    }

    public void ExitNoAdd()
    {
        // Both ad buttons hand off to the AdsManager singleton.
        AdsManager.Instance.ExitNoAdds();
    }
    public void BackButtonAds()
    {
        AdsManager.Instance.BackButtonAdds();
    }


    /// <summary>
    /// carSelection is one ahead of the car on screen. At 1, this shows car 1 and stores 2. At 2,
    /// it shows car 2, stores 3 and hides Next. A locked car disables upgrade and start until it is
    /// bought.
    /// </summary>
    public void Nextcarr()
    {
        // Cars keeps the value from before the advance, which equals the index of the car now
        // shown, and Update relies on that. At a stored 0, or at 3 where Next is hidden, no branch
        // matches.
        Cars = PlayerPrefs.GetInt("carSelection");

        // The locked and unlocked branches differ only in whether upgrade and start are enabled.
        if (Cars == 1 && PlayerPrefs.GetInt("UnlockCarImages") == 0)
        {
            backCars.gameObject.SetActive(true);
            carSelection[0].gameObject.SetActive(false);
            carSelection[1].gameObject.SetActive(true);
            PlayerPrefs.SetInt("carSelection", 2);
            upGrade.interactable = false;
            carSelectionUp[1].SetActive(true);
            carSelectionUp[0].SetActive(false);
            carSelectionUp[2].SetActive(false);
            startButton.gameObject.SetActive(false);
            print("!!!!!!!!!");
        }
        else if (Cars == 1 && PlayerPrefs.GetInt("UnlockCarImages") == 1)
        {
            backCars.gameObject.SetActive(true);
            carSelection[0].gameObject.SetActive(false);
            carSelection[1].gameObject.SetActive(true);
            PlayerPrefs.SetInt("carSelection", 2);
            upGrade.interactable = true;
            carSelectionUp[1].SetActive(true);
            carSelectionUp[0].SetActive(false);
            carSelectionUp[2].SetActive(false);
            startButton.gameObject.SetActive(true);
            print("@@@@@@@@@@@@@@@@@@");
        }
 
        else if (Cars == 2 && PlayerPrefs.GetInt("UnlockCarImage") == 0)
        {
            backCars.gameObject.SetActive(true);
            carSelection[2].gameObject.SetActive(true);
            carSelection[1].gameObject.SetActive(false);
            carSelection[0].gameObject.SetActive(false);
            nextCars.gameObject.SetActive(false);
            PlayerPrefs.SetInt("carSelection", 3);
            upGrade.interactable = false;
            carSelectionUp[2].SetActive(true);
            carSelectionUp[0].SetActive(false);
            carSelectionUp[1].SetActive(false);
            startButton.gameObject.SetActive(false);
            print("$$$$$$$$$$$$$$$");
        }
        else if (Cars == 2 && PlayerPrefs.GetInt("UnlockCarImage") == 1)
        {
            backCars.gameObject.SetActive(true);
            carSelection[2].gameObject.SetActive(true);
            carSelection[1].gameObject.SetActive(false);
            carSelection[0].gameObject.SetActive(false);
            nextCars.gameObject.SetActive(false);
            PlayerPrefs.SetInt("carSelection", 3);
            upGrade.interactable = true;
            carSelectionUp[2].SetActive(true);
            carSelectionUp[0].SetActive(false);
            carSelectionUp[1].SetActive(false);
            startButton.gameObject.SetActive(true);
            print("%%%%%%%%%%%%");
        }
    }
    public void BackCarr() {

        // The stored value is one ahead of the car on screen, so subtracting 2 gives the car to
        // show. Each branch stores one ahead of the car it shows, so Nextcarr advances from it.
        Cars = PlayerPrefs.GetInt("carSelection")-2;
        if (Cars == 0)
        {
            backCars.gameObject.SetActive(false);
            carSelection[0].gameObject.SetActive(true);
            upGrade.interactable = true;
            carSelection[0].SetActive(true);
            carSelection[1].SetActive(false);
            carSelection[2].SetActive(false);
            carSelectionUp[2].SetActive(false);
            carSelectionUp[0].SetActive(true);
            carSelectionUp[1].SetActive(false);
            PlayerPrefs.SetInt("carSelection", 1);
            startButton.gameObject.SetActive(true);
        }
       else if (Cars == 1)
        {
            nextCars.gameObject.SetActive(true);
            carSelection[0].gameObject.SetActive(false);
            carSelection[1].gameObject.SetActive(true);
            carSelection[2].gameObject.SetActive(false);
            PlayerPrefs.SetInt("carSelection", 2);
            carSelectionUp[2].SetActive(false);
            carSelectionUp[0].SetActive(false);
            carSelectionUp[1].SetActive(true);
            // Upgrade and start depend on the foxy purchase flag, the same way Nextcarr's two car
            // 1 branches do.
            upGrade.interactable = PlayerPrefs.GetInt("UnlockCarImages") == 1;
            startButton.gameObject.SetActive(PlayerPrefs.GetInt("UnlockCarImages") == 1);

        }

    }


    public void NextStagesss()
    {
        // This switches to stage page 1 without moving the scrollbar, unlike Names.
        nextAndBack[0].gameObject.SetActive(false);
        nextAndBack[1].gameObject.SetActive(true);
        StagesSelection[0].SetActive(false);
        StagesSelection[1].SetActive(true);
    }

	public void BackStage()
	{
        // Returns to page 0 with the same scrollbar value Start uses.
        scrolbar.value = 0.58f;
		nextAndBack [0].gameObject.SetActive(true);
		nextAndBack [1].gameObject.SetActive(false);
		StagesSelection [0].SetActive(true);
		StagesSelection [1].SetActive(false);
	}

	public void Names()
	{
        // Makes the same page switch as NextStagesss, and also sets the scrollbar to a fixed
        // position.
        scrolbar.value = 0.810999f;
        nextAndBack [0].gameObject.SetActive(false);
		nextAndBack [1].gameObject.SetActive(true);
		StagesSelection [0].SetActive(false);
		StagesSelection [1].SetActive(true);
	}

}
