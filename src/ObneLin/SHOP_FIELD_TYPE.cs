namespace ObneLin
{
	/// <summary>
	/// Where a part is applied; stored as integers. 0 is SHOP, the default.
	/// </summary>
	public enum SHOP_FIELD_TYPE
	{
		SHOP = 0,
		FIELD_FREE = 1
	}
}
