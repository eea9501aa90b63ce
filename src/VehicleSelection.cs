/*
 * Runs the vehicle shop. PlayerID indexes the shown model, its spec panel, its price and its
 * carData entry in the shared save data. The Next and Prevs handlers swap which model and spec
 * panel are active, showing the buy button and lock image only for locked vehicles. BuyPlayer
 * spends balance to unlock a vehicle and SelectPlayer stores the choice; both write the save
 * through SaveLoadManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VehicleSelection : MonoBehaviour {
    public static VehicleSelection instance;
    public int PlayerID;
    public int balance;
    public GameObject[] Players;
    public int[] Prices;
    public GameObject[] PlayerSpecs;
    public GameObject BuyDialouge;
    public GameObject NoCashDialouge;
    public GameObject BuyButton;
    public GameObject LockImage;
    public Text balncetxt;

    void Awake()
    {
        instance = this;
        if (SingltonClass.Instance.data.carData[PlayerID].unlocked == true)
        {
            BuyButton.SetActive(false);
            LockImage.SetActive(false);
        }
    }

    void Start()
    {
        Players[PlayerID].SetActive(true);
        // Read once here; a later purchase updates both this copy and the saved balance.
        balance = SingltonClass.Instance.data.balance;
        balncetxt.text = balance.ToString();
    }

	// Update is called once per frame
	void Update ()
    {
	
	}

    public void NextPlayer()
    {
        // At the last vehicle PlayerID stays put, so the lines below re-show it and hide the one
        // before it.
        if (PlayerID < Players.Length - 1)
            PlayerID++;
        
        PlayerSpecs[PlayerID].SetActive(true);
        PlayerSpecs[PlayerID - 1].SetActive(false);
        Players[PlayerID].SetActive(true);
        Players[PlayerID - 1].SetActive(false);

        if (SingltonClass.Instance.data.carData[PlayerID].unlocked == true)
        {
            BuyButton.SetActive(false);
            LockImage.SetActive(false);
        }
        else
        {
            BuyButton.SetActive(true);
            LockImage.SetActive(true);
        }
    }

    public void PrevsPlayer()
    {
        // The current model is hidden before the index moves; at index 0 it is shown again right
        // after.
        Players[PlayerID].SetActive(false);
        PlayerSpecs[PlayerID].SetActive(false);
       
        if (PlayerID > 0)
            PlayerID--;
        PlayerSpecs[PlayerID].SetActive(true);
        Players[PlayerID].SetActive(true);

        if (SingltonClass.Instance.data.carData[PlayerID].unlocked == true)
        {
            BuyButton.SetActive(false);
            LockImage.SetActive(false);
        }
        else
        {
            BuyButton.SetActive(true);
            LockImage.SetActive(true);
        }

    }

    public void SelectPlayer()
    {
        if (SingltonClass.Instance.data.carData[PlayerID].unlocked == true)
        {
            // Stored one higher than the array index, so the first vehicle is saved as 1.
            SingltonClass.Instance.data.selectedCar = PlayerID + 1;
            SaveLoadManager.SaveData(SingltonClass.Instance.data);
            SaveLoadManager.LoadData();
            SceneManager.LoadScene("LevelSelection");
        }

    }

    public void BuyPlayer()
    {
        // A vehicle that is already unlocked and one priced above the balance both fall through to
        // the no-cash dialog. For example, a price of 500 with a balance of 800 unlocks the
        // vehicle and leaves 300.
        if ((SingltonClass.Instance.data.carData[PlayerID].unlocked == false) && Prices[PlayerID] <= balance)
        {
            SingltonClass.Instance.data.carData[PlayerID].unlocked = true;
            BuyButton.SetActive(false);
            LockImage.SetActive(false);
            balance = balance - Prices[PlayerID];
            SingltonClass.Instance.data.balance = balance;
            SaveLoadManager.SaveData(SingltonClass.Instance.data);
            SaveLoadManager.LoadData();
            BuyDialouge.SetActive(false);

        }
        else
        {
            NoCashDialouge.SetActive(true);
        }
    }

    public void NoCashOkButton()
    {
        NoCashDialouge.SetActive(false);
    }

    public void BUyButtonClick()
    {
        BuyDialouge.SetActive(true);
    }

    public void BUyButtonNOClick()
    {
        BuyDialouge.SetActive(false);
    }

    public void Back()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
