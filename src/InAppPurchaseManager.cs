using UnityEngine;

/// <summary>
/// The store's product ids, by index.
/// </summary>
public class InAppPurchaseManager : MonoBehaviour
{
	public static string[] allSkus = {
		"YOUR_SKU_ID_0", "YOUR_SKU_ID_1", "YOUR_SKU_ID_2", "YOUR_SKU_ID_3",
		"YOUR_SKU_ID_4", "YOUR_SKU_ID_5", "YOUR_SKU_ID_6", "YOUR_SKU_ID_7"
	};
}
