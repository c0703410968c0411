using UnityEngine;

public class InGameCoin : MonoBehaviour 
{
    public Texture2D[] numbers;
    public GameObject[] NumFonts = new GameObject[10];
    public string[] NumOfCoins = new string[10];

    void Start()
    {
        InvokeRepeating("UpdateTotalCoinsTexture", 0.2f, 1.5f);
    }
    public void UpdateTotalCoinsTexture()
    {
        string totalCoinNums = "" + PlayerPrefs.GetInt("totalCoins");
		if(PlayerPrefs.GetInt("totalCoins") <= 0)
		{
        	totalCoinNums = "000000";
		}
        int numlength = totalCoinNums.Length;

        for (int i = 0; i < 7; i++)
        {
            NumOfCoins[i] = "0";
            if (i < numlength)
			{
                NumOfCoins[i] = totalCoinNums.Substring(numlength - i - 1, 1);
			}
            NumFonts[i].GetComponent<Renderer>().material.mainTexture = numbers[int.Parse(NumOfCoins[i])];
        }
    }
}
