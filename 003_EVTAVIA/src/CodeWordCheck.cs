/*
 * Builds one uppercase hex string per database name by MD5-hashing each distinct non-null HardWare
 * value in system_oper and joining the digests, then caches it so later calls skip the query.
 */
using DBUtility.DBManager;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace EVTAVIA
{
	public class CodeWordCheck
	{
		private static object objs = new object();

		public static Dictionary<string, object> operClassesDict = new Dictionary<string, object>();

		public static string getHardWare(string DbName)
		{
			if (operClassesDict.Keys.Contains(DbName) == false)
			{
				DataTable ds = SQLDBManger.getDbHelper(DbName).Query("select distinct HardWare from [system_oper] where HardWare is not null").Tables[0];
				StringBuilder StrBuff_hardWare = new StringBuilder();
				for (int j = 0; j < ds.Rows.Count; j++)
				{
					string strHardWare = ds.Rows[j]["HardWare"].ToString();
					// Rejoining the two pieces gives back the same text, and a value shorter than
					// 15 characters makes Substring throw.
					strHardWare = strHardWare.Substring(0, strHardWare.Length - 15) + strHardWare.Substring(strHardWare.Length - 15, 15);
					byte[] source = MD5.Create().ComputeHash(Encoding.Default.GetBytes(strHardWare));
					byte[] BUFF_MoreSignature = source;
					for (int num = 0; num < BUFF_MoreSignature.Length; num++)
					{
						byte TEMP_MoreSignature = BUFF_MoreSignature[num];
						// Each of the 16 digest bytes adds two hex digits, so each row adds 32
						// characters and two rows give 64.
						StrBuff_hardWare.Append(TEMP_MoreSignature.ToString("X2"));
					}
				}
				lock (objs)
				{
					// The key is checked again under the lock because another call may have added
					// it; the first stored string is kept, but this call still returns its own.
					if (operClassesDict.Keys.Contains(DbName) == false)
					{
						operClassesDict.Add(DbName, StrBuff_hardWare.ToString());
					}
				}
				return StrBuff_hardWare.ToString();
			}
			object value = null;
			operClassesDict.TryGetValue(DbName, out value);
			return value as string;
		}
	}
}
