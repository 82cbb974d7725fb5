using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics.Experimental;

public class StoreController : MonoBehaviour
{

    private bool isWeaponSelected;
    private bool isArmourSelected;
    private bool isHealthKitSelected;
    private bool isBulletsSelected;
    private bool isCoinsSelected;

    public GameObject weaponsTabGO;
    public GameObject armourTabGO;
    public GameObject healthKitTabGO;
    public GameObject bulletTabGO;
    public GameObject coinsTabGO;

    public GameObject weaponsTabGOSelected;
    public GameObject armourTabGOSelected;
    public GameObject healthKitTabGOSelected;
    public GameObject bulletTabGOSelected;
    public GameObject coinsTabGOSelected;


    int gunCounter = 0;
    public Texture[] gunsTexture;
    public GameObject gunPlaneGO;
    Renderer gunPlaneRenderer;

    int armourCounter = 0;
    public Texture[] armourTexture;
    public GameObject armourPlaneGO;
    Renderer armourPlaneRenderer;

    int healthKitCounter = 0;
    public Texture[] healthKitTexture;
    public GameObject healthKitPlaneGO;
    Renderer healthKitPlaneRenderer;

    int bulletsCounter = 0;
    public Texture[] bulletsTexture;
    public GameObject bulletsPlaneGO;
    Renderer bulletsPlaneRenderer;

    int coinsCounter = 0;
    public Texture[] coinsTexture;
    public GameObject coinsPlaneGO;
    Renderer coinsPlaneRenderer;


    public GameObject priceImage;

    public GameObject buyBtn;
    public GameObject purchasedTag;
    public GameObject EquippedTag;

    public GameObject lockGO;


    public GameObject[] GunSpecsTotal;
    public GameObject[] starsOfDamage;
    public GameObject[] starsOfRange;
    public GameObject[] starsOfAccuracy;
    public GameObject[] starsOfMaxZoom;
    public GameObject[] starsOfReload;


    public int[] Gun0SpecStars;
    public int[] Gun1SpecStars;
    public int[] Gun2SpecStars;
    public int[] Gun3SpecStars;
    public int[] Gun4SpecStars;
    public int[] Gun5SpecStars;
    public int[] Gun6SpecStars;
    public int[] Gun7SpecStars;
    public int[] Gun8SpecStars;
    public int[] Gun9SpecStars;

    public Text totalCashText;


    public int[] priceOfGunItems;
    public int[] priceOfArmourItems;
    public int[] priceOfHealthKitItems;
    public int[] priceOfBulletsItems;
    public int[] priceOfCoinsItems;

    public Text priceTag;

    public GameObject leftMoveBtn;
    public GameObject rightMoveBtn;

    public Text detailText;
    public string[] armourDetailText;
    public string[] healthKitDetailText;
    public string[] bulletsDetailText;
    public string[] coinsDetailText;

    public Text nameText;
    public string[] gunsNames;
    public string[] armourNames;
    public string[] healthKitNames;
    public string[] bulletsNames;
    public string[] coinsNames;

    private bool fake = true;

    public GameObject newPurchasedTag;


    public GameObject buyDialogue;

    public GameObject cashTex;
    public GameObject coinsTex;

    public AudioClip buttonClick;

    public int[] giveBullets;
    public int[] giveHealthKits;
    public GameObject BGmusic;

    public Text accountBullets;
    public Text accountHealthKits;

    public GameObject fadeIngameobject;
    public GameObject fadeOutgameobject;



    public GameObject[] Weapons3D_GO;
    public GameObject[] Armours3D_GO;
    public GameObject[] HealthKits3D_GO;
    public GameObject[] BulletsPack3D_GO;
    public GameObject[] CoinsPack3D_GO;

    float selectorYpos = 217.6f;
    public GameObject SelectorGO;

    public string[] armourChineseDetailText;
    public string[] healthChineseKitDetailText;
    public string[] bulletsChineseDetailText;
    public string[] coinsChineseDetailText;

    public string[] healthChineseKitNames;
    public string[] bulletsChineseNames;
    public string[] coinsChineseNames;

    public Text deletemeaftertest;

    public GameObject UnityRewardedGO;

    public GameObject NoPlayservicesErrorGO;

    AsyncOperation asyncvar;

    public GameObject DailyRewardButton;
    public GameObject FireWorksGO;


    public INAPP inAppScript;
    public static bool Is_INAPP_ON;
    public GameObject processingRequest;
    public GameObject IAP_InfoBox;
    public GameObject InitializeFailedGO;

    void Awake()
    {
        PlayerPrefs.SetString("Gun0Bought", "True");
    }

    void Start()
    {
        asyncvar = null;

        Time.timeScale = 1; //NEED THIS DAMNIT

        AnalyticsEvent.StoreOpened(StoreType.Soft);

        print("pref: "+PlayerPrefs.GetString("MusicOn"));
	
        if(PlayerPrefs.GetString("MusicOn")=="True")
	    {
            BGmusic.SetActive(true);
	    }

        if(gunCounter==0)
        {
            ChangeGun();
            GunPurchasedOrNot();
        }

        isWeaponSelected = true;

        if (isWeaponSelected)
        {
            GunPurchasedOrNot();
        }
        else if (isArmourSelected)
        {
            ArmourPurchasedOrNot();
        }
        else if (isHealthKitSelected)
        {
            HealthKitPurchasedOrNot();
        }
        else if (isBulletsSelected)
        {
            BulletsPurchasedOrNot();
        }
        else if (isCoinsSelected)
        {
            CoinsPurchasedOrNot();
        }

        gunPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2;
        armourPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2;
        healthKitPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2;
        bulletsPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2;
        coinsPlaneGO.GetComponent<Animation>()["StoreGunSelectionAnimation"].speed = 2;

        totalCashText.text = string.Empty + PlayerPrefs.GetInt("TotalCash");

        if (!PlayerPrefs.HasKey("GunEquipped"))
        {
            PlayerPrefs.SetInt("GunEquipped", 0);
        }
        if (!PlayerPrefs.HasKey("ArmourEquipped"))
        {
            PlayerPrefs.SetInt("ArmourEquipped", 10);
        }
        if (!PlayerPrefs.HasKey("TotalBullets"))
        {
            PlayerPrefs.SetInt("TotalBullets", 25);
        }
        if (!PlayerPrefs.HasKey("TotalHealthKits"))
        {
            PlayerPrefs.SetInt("TotalHealthKits", 10);
        }

        accountBullets.text = string.Empty + PlayerPrefs.GetInt("TotalBullets");
        accountHealthKits.text = string.Empty + PlayerPrefs.GetInt("TotalHealthKits");


        Invoke("OffFader", 1f);

        PlayerPrefs.SetString("RewardedID", "nothing");
        PlayerPrefs.SetString("GiveReward", "nothing");
    }

    void OffFader()
    {
        fadeIngameobject.SetActive(false);
    }
    void OnFader()
    {
        fadeOutgameobject.SetActive(true);
    }

    void LoadSelection()
    {
		SceneManager.LoadScene("MissionSelection");
    }

    public void HideBothNatives()
    {
    }

    // Update is called once per frame
    void Update()
    {
        SelectorGO.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(SelectorGO.GetComponent<RectTransform>().anchoredPosition3D.x, Mathf.Lerp(SelectorGO.GetComponent<RectTransform>().anchoredPosition3D.y, selectorYpos, Time.deltaTime * 5), SelectorGO.GetComponent<RectTransform>().anchoredPosition3D.z);

        if (Input.GetKeyUp(KeyCode.Escape))
        {
			SceneManager.LoadScene("MainMenu_New_backup");
        }

        totalCashText.text = string.Empty + PlayerPrefs.GetInt("TotalCash");

        if (PlayerPrefs.GetString("GiveReward") == "true" && PlayerPrefs.GetString("RewardedID") == "Coins")
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 1000);
            if (DailyRewardButton)
            {
                DailyRewardButton.GetComponent<Image>().enabled = false;
                DailyRewardButton.GetComponent<Button>().enabled = false;
            }
            PlayerPrefs.SetString("sysStringNew", System.DateTime.Now.ToBinary().ToString());
            if (FireWorksGO)
            {
                FireWorksGO.SetActive(true);
            }
            PlayerPrefs.SetString("RewardedID", "nothing");
            PlayerPrefs.SetString("GiveReward", "nothing");
        }
	}

    public void BackToMainMenu()
    {
        clickSound();
        AnalyticsEvent.Custom("Store Exit to Main Menu");
		SceneManager.LoadScene("MainMenu_New_backup");
    }

    public void PreviousGun()
    {
        buyDialogue.SetActive(false);
        purchasedTag.GetComponent<Animator>().enabled = false;

        if (gunCounter >= 1)
        {
            if (isWeaponSelected)
            {

                gunCounter--;
                playMoveAnimation();

            }
        }
        if (armourCounter >= 1)
        {
            if (isArmourSelected)
            {

                armourCounter--;
                playMoveAnimation();

            }
        }
        if (healthKitCounter >= 1)
        {
            if (isHealthKitSelected)
            {

                healthKitCounter--;
                playMoveAnimation();

            }
        }
        if (bulletsCounter >= 1)
        {
            if (isBulletsSelected)
            {

                bulletsCounter--;
                playMoveAnimation();

            }
        }
        if (coinsCounter >= 1)
        {
            if (isCoinsSelected)
            {

                coinsCounter--;
                playMoveAnimation();

            }
        }
        
    }

    public void NextGun()
    {
        buyDialogue.SetActive(false);
        print("animation : " + gunPlaneGO.GetComponent<Animation>().IsPlaying("StoreGunSelectionAnimation").ToString());
        purchasedTag.GetComponent<Animator>().enabled = false;

        if (gunCounter < gunsTexture.Length - 1)
        {
            if (isWeaponSelected)
            {

                gunCounter++;
                playMoveAnimation();

            }
        }
        if (armourCounter < armourTexture.Length - 1)
        {
            if (isArmourSelected)
            {
                armourCounter++;
                playMoveAnimation();
            }
        }
        if (healthKitCounter < healthKitTexture.Length - 1)
        {
            if (isHealthKitSelected)
            {
                healthKitCounter++;
                playMoveAnimation();
            }
        }
        if (bulletsCounter < bulletsTexture.Length - 1)
        {
            if (isBulletsSelected)
            {
                bulletsCounter++;
                playMoveAnimation();
            }
        }
        if (coinsCounter < coinsTexture.Length - 1)
        {
            if (isCoinsSelected)
            {
                coinsCounter++;
                playMoveAnimation();
            }
        }
        

    }


    public void ChangeGun()
    {
        EquippedTag.GetComponent<Animator>().enabled = false;
        for (int v = 0; v < 5; v++)
        {
            starsOfDamage[v].SetActive(false);
            starsOfRange[v].SetActive(false);
            starsOfAccuracy[v].SetActive(false);
            starsOfMaxZoom[v].SetActive(false);
            starsOfReload[v].SetActive(false);
        }
        CheckGunEquippedorNot();

        gunPlaneGO.GetComponent<Renderer>().material.mainTexture = gunsTexture[gunCounter];


        for(int wpn=0;wpn<Weapons3D_GO.Length;wpn++)
        {
            if (wpn != gunCounter)
            {
                Weapons3D_GO[wpn].SetActive(false);
            }
            else
            {
                Weapons3D_GO[wpn].SetActive(true);
            }
        }


        if (gunCounter == 0)
        {
            for (int i = 0; i < GunSpecsTotal.Length; i++)
            {
                for (int ii = 0; ii < Gun0SpecStars[i]; ii++)
                {
                    if (i == 0)
                    {
                        starsOfDamage[ii].SetActive(true);
                    }
                    if (i == 1)
                    {
                        starsOfRange[ii].SetActive(true);
                    }
                    if (i == 2)
                    {
                        starsOfAccuracy[ii].SetActive(true);
                    }
                    if (i == 3)
                    {
                        starsOfMaxZoom[ii].SetActive(true);
                    }
                    if (i == 4)
                    {
                        starsOfReload[ii].SetActive(true);
                    }
                }
            }
            priceTag.text = string.Empty + priceOfGunItems[gunCounter];
            nameText.text = string.Empty + gunsNames[gunCounter];
        }
        if (gunCounter == 1)
        {
            for (int i = 0; i < GunSpecsTotal.Length; i++)
            {
                for (int ii = 0; ii < Gun1SpecStars[i]; ii++)
                {
                    if (i == 0)
                    {
                        starsOfDamage[ii].SetActive(true);
                    }
                    if (i == 1)
                    {
                        starsOfRange[ii].SetActive(true);
                    }
                    if (i == 2)
                    {
                        starsOfAccuracy[ii].SetActive(true);
                    }
                    if (i == 3)
                    {
                        starsOfMaxZoom[ii].SetActive(true);
                    }
                    if (i == 4)
                    {
                        starsOfReload[ii].SetActive(true);
                    }
                }
            }
            priceTag.text = string.Empty + priceOfGunItems[gunCounter];
            nameText.text = string.Empty + gunsNames[gunCounter];
        }
        if (gunCounter == 2)
        {
            for (int i = 0; i < GunSpecsTotal.Length; i++)
            {
                for (int ii = 0; ii < Gun2SpecStars[i]; ii++)
                {
                    if (i == 0)
                    {
                        starsOfDamage[ii].SetActive(true);
                    }
                    if (i == 1)
                    {
                        starsOfRange[ii].SetActive(true);
                    }
                    if (i == 2)
                    {
                        starsOfAccuracy[ii].SetActive(true);
                    }
                    if (i == 3)
                    {
                        starsOfMaxZoom[ii].SetActive(true);
                    }
                    if (i == 4)
                    {
                        starsOfReload[ii].SetActive(true);
                    }
                }
            }
            priceTag.text = string.Empty + priceOfGunItems[gunCounter];
            nameText.text = string.Empty + gunsNames[gunCounter];
        }
        if (gunCounter == 3)
        {
            for (int i = 0; i < GunSpecsTotal.Length; i++)
            {
                for (int ii = 0; ii < Gun3SpecStars[i]; ii++)
                {
                    if (i == 0)
                    {
                        starsOfDamage[ii].SetActive(true);
                    }
                    if (i == 1)
                    {
                        starsOfRange[ii].SetActive(true);
                    }
                    if (i == 2)
                    {
                        starsOfAccuracy[ii].SetActive(true);
                    }
                    if (i == 3)
                    {
                        starsOfMaxZoom[ii].SetActive(true);
                    }
                    if (i == 4)
                    {
                        starsOfReload[ii].SetActive(true);
                    }
                }
            }
            priceTag.text = string.Empty + priceOfGunItems[gunCounter];
            nameText.text = string.Empty + gunsNames[gunCounter];
        }
        if (gunCounter == 4)
        {
            for (int i = 0; i < GunSpecsTotal.Length; i++)
            {
                for (int ii = 0; ii < Gun4SpecStars[i]; ii++)
                {
                    if (i == 0)
                    {
                        starsOfDamage[ii].SetActive(true);
                    }
                    if (i == 1)
                    {
                        starsOfRange[ii].SetActive(true);
                    }
                    if (i == 2)
                    {
                        starsOfAccuracy[ii].SetActive(true);
                    }
                    if (i == 3)
                    {
                        starsOfMaxZoom[ii].SetActive(true);
                    }
                    if (i == 4)
                    {
                        starsOfReload[ii].SetActive(true);
                    }
                }
            }
            priceTag.text = string.Empty + priceOfGunItems[gunCounter];
            nameText.text = string.Empty + gunsNames[gunCounter];
        }
        if (gunCounter == 5)
        {
            for (int i = 0; i < GunSpecsTotal.Length; i++)
            {
                for (int ii = 0; ii < Gun5SpecStars[i]; ii++)
                {
                    if (i == 0)
                    {
                        starsOfDamage[ii].SetActive(true);
                    }
                    if (i == 1)
                    {
                        starsOfRange[ii].SetActive(true);
                    }
                    if (i == 2)
                    {
                        starsOfAccuracy[ii].SetActive(true);
                    }
                    if (i == 3)
                    {
                        starsOfMaxZoom[ii].SetActive(true);
                    }
                    if (i == 4)
                    {
                        starsOfReload[ii].SetActive(true);
                    }
                }
            }
            priceTag.text = string.Empty + priceOfGunItems[gunCounter];
            nameText.text = string.Empty + gunsNames[gunCounter];
        }
        if (gunCounter == 6)
        {
            for (int i = 0; i < GunSpecsTotal.Length; i++)
            {
                for (int ii = 0; ii < Gun6SpecStars[i]; ii++)
                {
                    if (i == 0)
                    {
                        starsOfDamage[ii].SetActive(true);
                    }
                    if (i == 1)
                    {
                        starsOfRange[ii].SetActive(true);
                    }
                    if (i == 2)
                    {
                        starsOfAccuracy[ii].SetActive(true);
                    }
                    if (i == 3)
                    {
                        starsOfMaxZoom[ii].SetActive(true);
                    }
                    if (i == 4)
                    {
                        starsOfReload[ii].SetActive(true);
                    }
                }
            }
            priceTag.text = string.Empty + priceOfGunItems[gunCounter];
            nameText.text = string.Empty + gunsNames[gunCounter];
        }
        if (gunCounter == 7)
        {
            for (int i = 0; i < GunSpecsTotal.Length; i++)
            {
                for (int ii = 0; ii < Gun7SpecStars[i]; ii++)
                {
                    if (i == 0)
                    {
                        starsOfDamage[ii].SetActive(true);
                    }
                    if (i == 1)
                    {
                        starsOfRange[ii].SetActive(true);
                    }
                    if (i == 2)
                    {
                        starsOfAccuracy[ii].SetActive(true);
                    }
                    if (i == 3)
                    {
                        starsOfMaxZoom[ii].SetActive(true);
                    }
                    if (i == 4)
                    {
                        starsOfReload[ii].SetActive(true);
                    }
                }
            }
            priceTag.text = string.Empty + priceOfGunItems[gunCounter];
            nameText.text = string.Empty + gunsNames[gunCounter];
        }
        if (gunCounter == 8)
        {
            for (int i = 0; i < GunSpecsTotal.Length; i++)
            {
                for (int ii = 0; ii < Gun8SpecStars[i]; ii++)
                {
                    if (i == 0)
                    {
                        starsOfDamage[ii].SetActive(true);
                    }
                    if (i == 1)
                    {
                        starsOfRange[ii].SetActive(true);
                    }
                    if (i == 2)
                    {
                        starsOfAccuracy[ii].SetActive(true);
                    }
                    if (i == 3)
                    {
                        starsOfMaxZoom[ii].SetActive(true);
                    }
                    if (i == 4)
                    {
                        starsOfReload[ii].SetActive(true);
                    }
                }
            }
            priceTag.text = string.Empty + priceOfGunItems[gunCounter];
            nameText.text = string.Empty + gunsNames[gunCounter];
        }
        if (gunCounter == 9)
        {
            for (int i = 0; i < GunSpecsTotal.Length; i++)
            {
                for (int ii = 0; ii < Gun9SpecStars[i]; ii++)
                {
                    if (i == 0)
                    {
                        starsOfDamage[ii].SetActive(true);
                    }
                    if (i == 1)
                    {
                        starsOfRange[ii].SetActive(true);
                    }
                    if (i == 2)
                    {
                        starsOfAccuracy[ii].SetActive(true);
                    }
                    if (i == 3)
                    {
                        starsOfMaxZoom[ii].SetActive(true);
                    }
                    if (i == 4)
                    {
                        starsOfReload[ii].SetActive(true);
                    }
                }
            }
            priceTag.text = string.Empty + priceOfGunItems[gunCounter];
            nameText.text = string.Empty + gunsNames[gunCounter];
        }
        
        GunPurchasedOrNot();
       
    }

    void ChangeArmour()
    {
        EquippedTag.GetComponent<Animator>().enabled = false;
        armourPlaneGO.GetComponent<Renderer>().material.mainTexture = armourTexture[armourCounter];

        for (int arm = 0; arm < Armours3D_GO.Length; arm++)
        {
            if (arm != armourCounter)
            {
                Armours3D_GO[arm].SetActive(false);
            }
            else
            {
                Armours3D_GO[arm].SetActive(true);
            }
        }

        priceTag.text = string.Empty + priceOfArmourItems[armourCounter];
        nameText.text = string.Empty + armourNames[armourCounter];

       

        if (PlayerPrefs.GetString("m_Language", "English").ToString() == "English")
        {
            detailText.text = string.Empty + armourDetailText[armourCounter];
        }
        else if (PlayerPrefs.GetString("m_Language", "English").ToString() == "Chinese")
        {
            detailText.text = string.Empty + armourChineseDetailText[armourCounter];
        }

        CheckArmourEquippedorNot();
        ArmourPurchasedOrNot();
    }

    void ChangeHealthKit()
    {
        forgetHealthKitPurchased();
        EquippedTag.GetComponent<Animator>().enabled = false;
        healthKitPlaneGO.GetComponent<Renderer>().material.mainTexture = healthKitTexture[healthKitCounter];

        for (int hk = 0; hk < HealthKits3D_GO.Length; hk++)
        {
            if (hk != healthKitCounter)
            {
                HealthKits3D_GO[hk].SetActive(false);
            }
            else
            {
                HealthKits3D_GO[hk].SetActive(true);
            }
        }

        priceTag.text = string.Empty + priceOfHealthKitItems[healthKitCounter];

        if (PlayerPrefs.GetString("m_Language", "English").ToString() == "English")
        {
            nameText.text = string.Empty + healthKitNames[healthKitCounter];
        }
        else if (PlayerPrefs.GetString("m_Language", "English").ToString() == "Chinese")
        {
            nameText.text = string.Empty + healthChineseKitNames[healthKitCounter];
        }

        if (PlayerPrefs.GetString("m_Language", "English").ToString() == "English")
        {
            detailText.text = string.Empty + healthKitDetailText[healthKitCounter];
        }
        else if (PlayerPrefs.GetString("m_Language", "English").ToString() == "Chinese")
        {
            detailText.text = string.Empty + healthChineseKitDetailText[healthKitCounter];
        }

        HealthKitPurchasedOrNot();
    }

    void ChangeBullets()
    {
        EquippedTag.GetComponent<Animator>().enabled = false;
        bulletsPlaneGO.GetComponent<Renderer>().material.mainTexture = bulletsTexture[bulletsCounter];

        for (int blt = 0; blt < BulletsPack3D_GO.Length; blt++)
        {
            if (blt != bulletsCounter)
            {
                BulletsPack3D_GO[blt].SetActive(false);
            }
            else
            {
                BulletsPack3D_GO[blt].SetActive(true);
            }
        }

        forgetBulletsPurchased();
        priceTag.text = string.Empty + priceOfBulletsItems[bulletsCounter];

        if (PlayerPrefs.GetString("m_Language", "English").ToString() == "English")
        {
            nameText.text = string.Empty + bulletsNames[bulletsCounter];
        }
        else if (PlayerPrefs.GetString("m_Language", "English").ToString() == "Chinese")
        {
            nameText.text = string.Empty + bulletsChineseNames[bulletsCounter];
        }

        if (PlayerPrefs.GetString("m_Language", "English").ToString() == "English")
        {
            detailText.text = string.Empty + bulletsDetailText[bulletsCounter];
        }
        else if (PlayerPrefs.GetString("m_Language", "English").ToString() == "Chinese")
        {
            detailText.text = string.Empty + bulletsChineseDetailText[bulletsCounter];
        }
        BulletsPurchasedOrNot();
    }

    void ChangeCoins()
    {
        EquippedTag.GetComponent<Animator>().enabled = false;
        coinsPlaneGO.GetComponent<Renderer>().material.mainTexture = coinsTexture[coinsCounter];

        for (int cns = 0; cns < CoinsPack3D_GO.Length; cns++)
        {
            if (cns != coinsCounter)
            {
                CoinsPack3D_GO[cns].SetActive(false);
            }
            else
            {
                CoinsPack3D_GO[cns].SetActive(true);
            }
        }

        forgetCoinsPurchased();
        priceTag.text = string.Empty + priceOfCoinsItems[coinsCounter] + " $";

        if (PlayerPrefs.GetString("m_Language", "English").ToString() == "English")
        {
            nameText.text = string.Empty + coinsNames[coinsCounter];
        }
        else if (PlayerPrefs.GetString("m_Language", "English").ToString() == "Chinese")
        {
            nameText.text = string.Empty + coinsChineseNames[coinsCounter];
        }

        if (PlayerPrefs.GetString("m_Language", "English").ToString() == "English")
        {
            detailText.text = string.Empty + coinsDetailText[coinsCounter];
        }
        else if (PlayerPrefs.GetString("m_Language", "English").ToString() == "Chinese")
        {
            detailText.text = string.Empty + coinsChineseDetailText[coinsCounter];
        }

        CoinsPurchasedOrNot();
    }

    public void playMoveAnimation()
    {
        clickSound();
        print("inside play animation");
        gunPlaneGO.GetComponent<Animation>().enabled = false;
        gunPlaneGO.GetComponent<Animation>().enabled = true;

        if (isWeaponSelected)
        {
            gunPlaneGO.GetComponent<Animation>().Play("StoreGunSelectionAnimation", PlayMode.StopSameLayer);
            Invoke("ChangeGun", .2f);
        }
        else if (isArmourSelected)
        {
            armourPlaneGO.GetComponent<Animation>().Play("StoreGunSelectionAnimation", PlayMode.StopSameLayer);
            Invoke("ChangeArmour", .2f);
        }
        else if (isHealthKitSelected)
        {
            healthKitPlaneGO.GetComponent<Animation>().Play("StoreGunSelectionAnimation", PlayMode.StopSameLayer);
            Invoke("ChangeHealthKit", .2f);
        }
        else if (isBulletsSelected)
        {
            bulletsPlaneGO.GetComponent<Animation>().Play("StoreGunSelectionAnimation", PlayMode.StopSameLayer);
            Invoke("ChangeBullets", .2f);
        }
        else if (isCoinsSelected)
        {
            coinsPlaneGO.GetComponent<Animation>().Play("StoreGunSelectionAnimation", PlayMode.StopSameLayer);
            Invoke("ChangeCoins", .2f);
        }
    }

    void GunPurchasedOrNot()
    {
        purchasedTag.SetActive(false);

        if (PlayerPrefs.GetString("Gun" + gunCounter + "Bought") == "True")
        {
            priceImage.SetActive(false);
            cashTex.SetActive(false);
            coinsTex.SetActive(false);
            buyBtn.SetActive(false);
            if (gunCounter != PlayerPrefs.GetInt("GunEquipped"))
            {
                purchasedTag.SetActive(true);
            }
            else
            {
                purchasedTag.SetActive(false);
            }

            lockGO.SetActive(false);
        }

        else
        {
            priceImage.SetActive(true);
            cashTex.SetActive(false);
            coinsTex.SetActive(true);
            buyBtn.SetActive(true);
            purchasedTag.SetActive(false);
            lockGO.SetActive(true);

        }
    }

    void ArmourPurchasedOrNot()
    {
        purchasedTag.SetActive(false);
        if (PlayerPrefs.GetString("Armour" + armourCounter + "Bought") == "True")
        {
            priceImage.SetActive(false);
            cashTex.SetActive(false);
            coinsTex.SetActive(false);
            buyBtn.SetActive(false);

            if (armourCounter != PlayerPrefs.GetInt("ArmourEquipped"))
            {
                purchasedTag.SetActive(true);
            }
            else
            {
                purchasedTag.SetActive(false);
            }

            lockGO.SetActive(false);

        }

        else
        {
            priceImage.SetActive(true);
            coinsTex.SetActive(true);
            cashTex.SetActive(false);
            buyBtn.SetActive(true);
            purchasedTag.SetActive(false);
            lockGO.SetActive(true);
        }
    }

    void HealthKitPurchasedOrNot()
    {
        if (PlayerPrefs.GetString("HealthKit" + healthKitCounter + "Bought") == "True")
        {
            priceImage.SetActive(false);
            cashTex.SetActive(false);
            coinsTex.SetActive(false);
            buyBtn.SetActive(false);
            newPurchasedTag.SetActive(true);
        }

        else
        {
            priceImage.SetActive(true);
            coinsTex.SetActive(true);
            cashTex.SetActive(false);
            buyBtn.SetActive(true);
            newPurchasedTag.SetActive(false);
        }
    }

    void BulletsPurchasedOrNot()
    {
        if (PlayerPrefs.GetString("Bullets" + bulletsCounter + "Bought") == "True")
        {
            priceImage.SetActive(false);
            cashTex.SetActive(false);
            buyBtn.SetActive(false);
            coinsTex.SetActive(false);
            newPurchasedTag.SetActive(true);
        }

        else
        {
            priceImage.SetActive(true);
            cashTex.SetActive(false);
            coinsTex.SetActive(true);
            buyBtn.SetActive(true);
            newPurchasedTag.SetActive(false);
        }
    }

    void CoinsPurchasedOrNot()
    {
        if (PlayerPrefs.GetString("Coins" + coinsCounter + "Bought") == "True")
        {
            priceImage.SetActive(false);
            cashTex.SetActive(false);
            buyBtn.SetActive(false);
            newPurchasedTag.SetActive(true);
        }

        else
        {
            priceImage.SetActive(true);
            cashTex.SetActive(true);
            coinsTex.SetActive(false);
            buyBtn.SetActive(true);
            newPurchasedTag.SetActive(false);
        }
    }

    public void buyButtonPressed()
    {
        clickSound();

        if (isWeaponSelected)
        {
            BuyGun();
        }
        else if (isArmourSelected)
        {

            BuyArmour();
        }
        else if (isHealthKitSelected)
        {
            BuyHealthKit();
        }
        else if (isBulletsSelected)
        {
            BuyBullets();
        }
        else if (isCoinsSelected)
        {
            BuyCoins();
        }
    }

    void BuyGun()
    {
        if (PlayerPrefs.GetInt("TotalCash") >= priceOfGunItems[gunCounter])
        {
            PlayerPrefs.SetString("Gun" + gunCounter + "Bought", "True");
            GunPurchasedOrNot();
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - priceOfGunItems[gunCounter]);
            purchasedTag.GetComponent<Animator>().enabled = true;
            totalCashText.text = string.Empty + PlayerPrefs.GetInt("TotalCash");
            SelectBtnClicked();
            AnalyticsEvent.ItemAcquired(AcquisitionType.Soft, "Gun Purchase", priceOfGunItems[gunCounter], gunsNames[gunCounter]);
        }
        else
        {
            notEnoughCash();
        }
    }

    void BuyArmour()
    {
        if (PlayerPrefs.GetInt("TotalCash") >= priceOfArmourItems[armourCounter])
        {
            PlayerPrefs.SetString("Armour" + armourCounter + "Bought", "True");
            ArmourPurchasedOrNot();
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - priceOfArmourItems[armourCounter]);
            purchasedTag.GetComponent<Animator>().enabled = true;
            totalCashText.text = string.Empty + PlayerPrefs.GetInt("TotalCash");
            SelectBtnClicked();
            AnalyticsEvent.ItemAcquired(AcquisitionType.Soft, "Armour Purchase", priceOfArmourItems[armourCounter], armourNames[armourCounter]);
        }

        else
        {
            notEnoughCash();
        }
    }

    void BuyHealthKit()
    {
        newPurchasedTag.GetComponent<Animator>().enabled = true;
        if (PlayerPrefs.GetInt("TotalCash") >= priceOfHealthKitItems[healthKitCounter])
        {
            PlayerPrefs.SetString("HealthKit" + healthKitCounter + "Bought", "True");
            HealthKitPurchasedOrNot();
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - priceOfHealthKitItems[healthKitCounter]);
            purchasedTag.GetComponent<Animator>().enabled = true;
            totalCashText.text = string.Empty + PlayerPrefs.GetInt("TotalCash");
            PlayerPrefs.SetInt("TotalHealthKits", PlayerPrefs.GetInt("TotalHealthKits") + giveHealthKits[healthKitCounter]);
            accountHealthKits.text = string.Empty + PlayerPrefs.GetInt("TotalHealthKits");
            AnalyticsEvent.ItemAcquired(AcquisitionType.Soft, "Health Kit Purchase", priceOfHealthKitItems[healthKitCounter], healthKitNames[healthKitCounter]);
        }

        else
        {
            notEnoughCash();
        }
    }

    void BuyBullets()
    {
        newPurchasedTag.GetComponent<Animator>().enabled = true;
        if (PlayerPrefs.GetInt("TotalCash") >= priceOfBulletsItems[bulletsCounter])
        {
            PlayerPrefs.SetString("Bullets" + bulletsCounter + "Bought", "True");
            BulletsPurchasedOrNot();
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - priceOfBulletsItems[bulletsCounter]);
            purchasedTag.GetComponent<Animator>().enabled = true;
            totalCashText.text = string.Empty + PlayerPrefs.GetInt("TotalCash");
            PlayerPrefs.SetInt("TotalBullets", PlayerPrefs.GetInt("TotalBullets") + giveBullets[bulletsCounter]);
            accountBullets.text = string.Empty + PlayerPrefs.GetInt("TotalBullets");
            AnalyticsEvent.ItemAcquired(AcquisitionType.Soft, "Bullets Purchase", priceOfBulletsItems[bulletsCounter], bulletsNames[bulletsCounter]);
        }

        else
        {
            notEnoughCash();
        }
    }
    public void BuyCoins()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (IsAppInstalled("com.android.vending"))/*is GP is installed*/
            {
                if (!Is_INAPP_ON)
                {
                    inAppScript.gameObject.SetActive(true);
                    Is_INAPP_ON = true;
                    IAP_InfoBox.SetActive(true);
                    InitializeFailedGO.SetActive(false);
                    processingRequest.SetActive(true);
                    Invoke("IAP_NoInternet_TryLater", 10f);
                }
                else
                {

                    IAP_InfoBox.SetActive(false);
                    processingRequest.SetActive(false);
                    InitializeFailedGO.SetActive(false);

                    if (coinsCounter == 0)
                    {
                        Buy_SmallCoinsNow();
                    }
                    if (coinsCounter == 1)
                    {
                        Buy_MediumCoinsNow();
                    }
                    if (coinsCounter == 2)
                    {
                        Buy_LargeCoinsNow();
                    }
                }
            }
            else/*GP is not installed*/
            {
                NoPlayservicesErrorGO.SetActive(true);
            }
        }
        else
        {
            if (!Is_INAPP_ON)
            {
                inAppScript.gameObject.SetActive(true);
                Is_INAPP_ON = true;
                IAP_InfoBox.SetActive(true);
                InitializeFailedGO.SetActive(false);
                processingRequest.SetActive(true);
                Invoke("IAP_NoInternet_TryLater", 10f);
            }
            else
            {

                IAP_InfoBox.SetActive(false);
                processingRequest.SetActive(false);
                InitializeFailedGO.SetActive(false);

                if (coinsCounter == 0)
                {
                    Buy_SmallCoinsNow();
                }
                if (coinsCounter == 1)
                {
                    Buy_MediumCoinsNow();
                }
                if (coinsCounter == 2)
                {
                    Buy_LargeCoinsNow();
                }
            }
        }
    }
    void IAP_NoInternet_TryLater()
    {
        if (IAP_InfoBox.activeInHierarchy)
        {
            processingRequest.SetActive(false);
            InitializeFailedGO.SetActive(true);
            inAppScript.gameObject.SetActive(false);
            Is_INAPP_ON = false;
            Invoke("HideBuyInfoBox", 3f);
        }
    }
    void HideBuyInfoBox()
    {
        IAP_InfoBox.SetActive(false);
    }
    void Buy_SmallCoinsNow()
    {
        AnalyticsEvent.StoreItemClick(StoreType.Premium, "Small Coins Btn Click", "Small Coins");
        inAppScript.BuyConsumableSmallCoins();
    }
    void Buy_MediumCoinsNow()
    {
        AnalyticsEvent.StoreItemClick(StoreType.Premium, "Medium Coins Btn Click", "Medium Coins");
        inAppScript.BuyConsumableMediumCoins();
    }
    void Buy_LargeCoinsNow()
    {
        AnalyticsEvent.StoreItemClick(StoreType.Premium, "Large Coins Btn Click", "Large Coins");
        inAppScript.BuyConsumableLargeCoins();
    }

    public void WeaponsClicked()

    {
       AnalyticsEvent.StoreItemClick(StoreType.Soft, "Weapons"); 

        selectorYpos = 217.6f;
        clickSound();
        buyDialogue.SetActive(false);
        EquippedTag.GetComponent<Animator>().enabled = false;
        gunPlaneGO.transform.localScale = Vector3.one;
        nameText.text = string.Empty + gunsNames[gunCounter];
        detailText.enabled = false;
        lockGO.SetActive(true);

        isWeaponSelected = true;
        isArmourSelected = false;
        isHealthKitSelected = false;
        isBulletsSelected = false;
        isCoinsSelected = false;

        weaponsTabGO.SetActive(true);
        armourTabGO.SetActive(false);
        healthKitTabGO.SetActive(false);
        bulletTabGO.SetActive(false);
        coinsTabGO.SetActive(false);

        weaponsTabGOSelected.SetActive(true);
        armourTabGOSelected.SetActive(false);
        healthKitTabGOSelected.SetActive(false);
        bulletTabGOSelected.SetActive(false);
        coinsTabGOSelected.SetActive(false);

        GunPurchasedOrNot();
        CheckGunEquippedorNot();
        priceTag.text = string.Empty + priceOfGunItems[gunCounter];
    }

    public void ArmourClicked()
    {
        AnalyticsEvent.StoreItemClick(StoreType.Soft, "Armour");

        selectorYpos = 109.9f;
        clickSound();
        buyDialogue.SetActive(false);
        EquippedTag.GetComponent<Animator>().enabled = false;
        armourPlaneGO.transform.localScale = Vector3.one;
        lockGO.SetActive(true);
        ChangeArmour();
        detailText.enabled = true;
        isWeaponSelected = false;
        isArmourSelected = true;
        isHealthKitSelected = false;
        isBulletsSelected = false;
        isCoinsSelected = false;


        weaponsTabGO.SetActive(false);
        armourTabGO.SetActive(true);
        healthKitTabGO.SetActive(false);
        bulletTabGO.SetActive(false);
        coinsTabGO.SetActive(false);

        weaponsTabGOSelected.SetActive(false);
        armourTabGOSelected.SetActive(true);
        healthKitTabGOSelected.SetActive(false);
        bulletTabGOSelected.SetActive(false);
        coinsTabGOSelected.SetActive(false);

        ArmourPurchasedOrNot();
        priceTag.text = string.Empty + priceOfArmourItems[armourCounter];
    }

    public void HealthKitClicked()
    {
        AnalyticsEvent.StoreItemClick(StoreType.Soft, "Health Kit");

        selectorYpos = 1.6f;
        clickSound();
        buyDialogue.SetActive(false);
        EquippedTag.SetActive(false);
        purchasedTag.SetActive(false);
        newPurchasedTag.SetActive(false);
        EquippedTag.GetComponent<Animator>().enabled = false;
        newPurchasedTag.GetComponent<Animator>().enabled = false;
        healthKitPlaneGO.transform.localScale = Vector3.one;
        forgetHealthKitPurchased();
        lockGO.SetActive(false);
        ChangeHealthKit();
        detailText.enabled = true;
        isWeaponSelected = false;
        isArmourSelected = false;
        isHealthKitSelected = true;
        isBulletsSelected = false;
        isCoinsSelected = false;


        weaponsTabGO.SetActive(false);
        armourTabGO.SetActive(false);
        healthKitTabGO.SetActive(true);
        bulletTabGO.SetActive(false);
        coinsTabGO.SetActive(false);

        weaponsTabGOSelected.SetActive(false);
        armourTabGOSelected.SetActive(false);
        healthKitTabGOSelected.SetActive(true);
        bulletTabGOSelected.SetActive(false);
        coinsTabGOSelected.SetActive(false);

        HealthKitPurchasedOrNot();
        priceTag.text = string.Empty + priceOfHealthKitItems[healthKitCounter];

    }

    public void BulletsClicked()
    {
        AnalyticsEvent.StoreItemClick(StoreType.Soft, "Bullets");

        selectorYpos = -107.7f;
        clickSound();
        buyDialogue.SetActive(false);
        EquippedTag.SetActive(false);
        purchasedTag.SetActive(false);
        newPurchasedTag.SetActive(false);
        EquippedTag.GetComponent<Animator>().enabled = false;
        newPurchasedTag.GetComponent<Animator>().enabled = false;
        bulletsPlaneGO.transform.localScale = Vector3.one;
        forgetBulletsPurchased();
        lockGO.SetActive(false);
        ChangeBullets();
        detailText.enabled = true;
        isWeaponSelected = false;
        isArmourSelected = false;
        isHealthKitSelected = false;
        isBulletsSelected = true;
        isCoinsSelected = false;



        weaponsTabGO.SetActive(false);
        armourTabGO.SetActive(false);
        healthKitTabGO.SetActive(false);
        bulletTabGO.SetActive(true);
        coinsTabGO.SetActive(false);

        weaponsTabGOSelected.SetActive(false);
        armourTabGOSelected.SetActive(false);
        healthKitTabGOSelected.SetActive(false);
        bulletTabGOSelected.SetActive(true);
        coinsTabGOSelected.SetActive(false);

        BulletsPurchasedOrNot();
        priceTag.text = string.Empty + priceOfBulletsItems[bulletsCounter];

    }

    public void CoinsClicked()
    {
        AnalyticsEvent.StoreItemClick(StoreType.Premium, "Coins");

        selectorYpos = -215f;

        clickSound();
        buyDialogue.SetActive(false);
        EquippedTag.SetActive(false);
        purchasedTag.SetActive(false);
        newPurchasedTag.SetActive(false);
        EquippedTag.GetComponent<Animator>().enabled = false;
        newPurchasedTag.GetComponent<Animator>().enabled = false;
        coinsPlaneGO.transform.localScale = Vector3.one;
        forgetCoinsPurchased();
        ChangeCoins();
        lockGO.SetActive(false);
        detailText.enabled = true;
        isWeaponSelected = false;
        isArmourSelected = false;
        isHealthKitSelected = false;
        isBulletsSelected = false;
        isCoinsSelected = true;


        weaponsTabGO.SetActive(false);
        armourTabGO.SetActive(false);
        healthKitTabGO.SetActive(false);
        bulletTabGO.SetActive(false);
        coinsTabGO.SetActive(true);

        weaponsTabGOSelected.SetActive(false);
        armourTabGOSelected.SetActive(false);
        healthKitTabGOSelected.SetActive(false);
        bulletTabGOSelected.SetActive(false);
        coinsTabGOSelected.SetActive(true);

        CoinsPurchasedOrNot();
        priceTag.text = string.Empty + priceOfCoinsItems[coinsCounter] + " $";
        
    }

    void forgetHealthKitPurchased()
    {
        PlayerPrefs.SetString("HealthKit" + healthKitCounter + "Bought", "False");
    }

    void forgetBulletsPurchased()
    {
        PlayerPrefs.SetString("Bullets" + bulletsCounter + "Bought", "False");
    }

    void forgetCoinsPurchased()
    {
        PlayerPrefs.SetString("Coins" + coinsCounter + "Bought", "False");
    }

    public void SelectBtnClicked()
    {
        clickSound();
        EquippedTag.GetComponent<Animator>().enabled = true;
        newPurchasedTag.GetComponent<Animator>().enabled = true;
        for (int i = 0; i < gunsTexture.Length; i++)
        {
            PlayerPrefs.SetString("Gun" + i + "Equipped", "False");
        }

        if (isWeaponSelected)
        {
            PlayerPrefs.SetString("Gun" + gunCounter + "Equipped", "True");
            PlayerPrefs.SetInt("GunEquipped", gunCounter);
            EquippedTag.SetActive(true);
            purchasedTag.SetActive(false);
        }

        for (int i = 0; i < armourTexture.Length; i++)
        {
            PlayerPrefs.SetString("Armour" + i + "Equipped", "False");

        }
       

        if (isArmourSelected)
        {
            purchasedTag.SetActive(false);
            PlayerPrefs.SetString("Armour" + armourCounter + "Equipped", "True");
            PlayerPrefs.SetInt("ArmourEquipped", armourCounter);
            EquippedTag.SetActive(true);
            purchasedTag.SetActive(false);
        }
    }

    void CheckGunEquippedorNot()
    {
        EquippedTag.SetActive(false);
        purchasedTag.SetActive(false);
        newPurchasedTag.SetActive(false);
        for (int i = 0; i < gunsTexture.Length; i++)
        {
            if (i != PlayerPrefs.GetInt("GunEquipped"))
            {
                PlayerPrefs.SetString("Gun" + i + "Equipped", "False");
            }
        }


        if (gunCounter == PlayerPrefs.GetInt("GunEquipped"))
        {
            PlayerPrefs.SetString("Gun" + gunCounter + "Equipped", "True");
            purchasedTag.SetActive(false);
            EquippedTag.SetActive(true);

        }
        else
        {
            EquippedTag.SetActive(false);
            if (PlayerPrefs.GetString("Gun" + gunCounter + "Bought") == "True")
            {
                purchasedTag.SetActive(true);
            }
        }
    }

    void CheckArmourEquippedorNot()
    {
        EquippedTag.GetComponent<Animator>().enabled = false;
        newPurchasedTag.GetComponent<Animator>().enabled = false;
        EquippedTag.SetActive(false);
        purchasedTag.SetActive(false);
        newPurchasedTag.SetActive(false);
        for (int i = 0; i < armourTexture.Length; i++)
        {
            if (i != PlayerPrefs.GetInt("ArmourEquipped"))
            {
                PlayerPrefs.SetString("Armour" + i + "Equipped", "False");
            }
        }

        print(PlayerPrefs.GetInt("ArmourEquipped") + " purchased");
        if (armourCounter == PlayerPrefs.GetInt("ArmourEquipped"))
        {
            PlayerPrefs.SetString("Armour" + armourCounter + "Equipped", "True");
            purchasedTag.SetActive(false);
            EquippedTag.SetActive(true);

        }
        else
        {
            EquippedTag.SetActive(false);
            if (PlayerPrefs.GetString("Armour" + armourCounter + "Bought") == "True")
            {
                purchasedTag.SetActive(true);
            }
        }
    }

    public void GetCoinsClicked()
    {
        clickSound();
        buyDialogue.SetActive(false);
        CoinsClicked();
    }

    public void cancelClicked()
    {
        clickSound();

        buyDialogue.SetActive(false);
    }

    void notEnoughCash()
    {
        clickSound();
        buyDialogue.SetActive(true);
    }

    public void LevelSelectionLoad()
    {
        clickSound();
        AnalyticsEvent.Custom("Store Exit to Level selection");
        // use Application.platform to get the current platform
        if (Application.platform == RuntimePlatform.Android)
        {
#if UNITY_ANDROID

			AdsManager.Instance.hideBanner();
#endif
        }
        OnFader();
        if (asyncvar == null)
        {
            LoadLevel("MissionSelection");
        }
    }

    public void DailyRewardedVideo()
    {
        PlayerPrefs.SetString("RewardedID", "Coins");
        ZALDATO.GalriTraUtils.THIS.CallShowVideoReward(2);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == false)
        {
            totalCashText.text = string.Empty + PlayerPrefs.GetInt("TotalCash");
        }
    }

    public bool IsAppInstalled(string bundleID)
    {
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
    
        Debug.Log(" ********LaunchOtherApp ");
        AndroidJavaObject launchIntent = null;
        //if the app is installed, no errors. Else, doesn't get past next line
        try
        {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
        }
        catch (Exception ex)
        {
            Debug.Log("exception" + ex.Message);
        }
    
    
        if (launchIntent == null)
            return false;
        return true;
    }
    public void clickSound()
    {
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
        }
    }
	public void LoadLevel(string name)
	{
        asyncvar=SceneManager.LoadSceneAsync(name);
        Load();
    }

    IEnumerator Load()
    {
        yield return asyncvar;

    }
}
