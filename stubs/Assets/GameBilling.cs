// Stand-in for the billing plug-in's GameBillingManagerExample. The app store is not here: every
// purchase answers unpaid, so no jewels are credited. Only a test's own call (AnswerPaidForTest)
// makes the next purchase answer paid, and the paid pack then credits its jewels through the
// game's own JewelShopManager.AddJewel.
using UnityEngine;

public static class GameBillingManagerExample
{
    static bool nextPaid;
    public static string LastAnswer { get; private set; }

    public static void init() { }

    public static void AnswerPaidForTest() { nextPaid = true; }

    public static void purchase(string sku)
    {
        bool paid = nextPaid;
        nextPaid = false;
        LastAnswer = paid ? "paid " + sku : "unpaid " + sku;
        Debug.Log("Billing: " + LastAnswer);
        if (!paid) return;
        JewelShopManager.AddJewel(sku == "jewel_10" ? 10 : sku == "jewel_30" ? 30 : 50);
    }
}
