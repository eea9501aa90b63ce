/*
 * Serializable save record that starts with a zero balance, one unlocked level, car 0 selected,
 * and three car entries of which only the first is unlocked.
 */
using UnityEngine;



[System.Serializable]
public class GameData
{

    public int balance;
    public int levelsUnlocked;
    public int selectedCar;
    public CarData[] carData = new CarData[3];

    public GameData()
    {
        balance = 0;
        levelsUnlocked = 1;
        selectedCar = 0;
        InitializeCarData();
    }
    public void InitializeCarData()
    {
        for (int i = 0; i < carData.Length; i++)
        {
            carData[i] = new CarData();
        }
        carData[0].unlocked = true;
    }
}

[System.Serializable]
public class CarData
{
    public bool unlocked;
}
