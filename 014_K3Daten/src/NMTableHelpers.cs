/*
 * Records a course-request status as a new KursRequestInformationStates row that is marked as
 * unprocessed.
 */
namespace K3Daten
{
	using System;
	using DevExpress.Xpo;
	using System.Security.Cryptography;
	using System.Threading.Tasks;

	public class NMTableHelpers
	{
		/// <summary>
		/// Runs the synchronous writer on a thread-pool thread; that writer opens its own session
		/// from the global connection, stamps the current time and saves at once.
		/// </summary>
		public static async Task setKursRequestInformationStates(string guid, KursRequestInformationStates.requestStatus status, KursRequestInformationStates.propClass pclass)
		{
			await Task.Run(() => KursRequestInformationStatesAsync(guid, status, pclass));
		}

		public static void KursRequestInformationStatesAsync(string guid, KursRequestInformationStates.requestStatus status, KursRequestInformationStates.propClass pclass)
		{

			KursRequestInformationStates kr = new KursRequestInformationStates(globaleWerte.Instance().dbConnect.GetNewSession())
			{
				guidToUse = guid
				,
				Status = status
				,
				timeStamp = DateTime.Now
				,
				verarbeitet = false
				,
				propertyClass = pclass
			};
			kr.Save();


		}
	}
}
