namespace ObneLin
{
    /// <summary>
    /// No explicit values, so the order fixes the numbers; appending keeps old values.
    /// </summary>
    public enum EC3_ANNEX_TYPE
    {
		UK,		//EC3 ANNEX - UK
		IT,		//EC3 ANNEX - IT
		GR,		//EC3 ANNEX - GR
		ES,		//EC3 ANNEX - ES
		FR,		//EC3 ANNEX - FR
		GE,		//EC3 ANNEX - GE
		PR,		//EC3 ANNEX - PR
		DN,		//EC3 ANNEX - DN
		ND		//EC3 ANNEX - ND
   }
}
