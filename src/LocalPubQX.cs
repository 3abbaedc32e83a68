namespace HongYe.WebUPGIS.Local
{
	/// <summary>
	/// 区级数据库：T_DICT 的 NETSERVICE 原是区里 Oracle 的网络服务名，
	/// 这里是 Web.config 所指服务器上该区的数据库名
	/// </summary>
	public class LocalPubQX : LocalDBAccess<LocalPubQX>
	{
		public static void InitClass(string strLocalID, string strNetService)
		{
			Init(strNetService);
		}
	}
}
