// Stands in for the Tenjin attribution SDK's Tenjin and BaseTenjin (plain stand-in: logs each transaction).
using UnityEngine;

public class Tenjin
{
    static readonly BaseTenjin instance = new BaseTenjin();

    public static BaseTenjin getInstance(string apiKey)
    {
        return instance;
    }
}

public class BaseTenjin
{
    public void Transaction(string productId, string currencyCode, int quantity, double unitPrice)
    {
        Debug.Log("Tenjin: transaction " + productId + " " + quantity + " x " + unitPrice + " " + currencyCode);
    }
}
