/*
 * Declares two notifications with their argument types. One hands over an invoice line together
 * with its position, and the other passes text naming the current operation. Both argument types
 * expose only getters, so their values cannot change after construction.
 */
namespace Accounting
{
	#region ##### StavkaFakturaEventHandler classes #####

	public delegate void SendStavkaEventHandler(object sender, SendStavkaEventArgs arg);
	public delegate void SendCurrentOperationEventHandler(object source, SendCurrentOperationEventArgs arg); 

	public class SendStavkaEventArgs : System.EventArgs
	{
		private evveVio.Common.CStavka m_stavka;
		private int m_indexStavka;

		/// <summary>
		/// Stores both values unchanged; the index is not range-checked.
		/// </summary>
		public SendStavkaEventArgs(evveVio.Common.CStavka stavka, int indexStavka)
		{
			m_stavka = stavka;
			m_indexStavka = indexStavka;
		}

		public evveVio.Common.CStavka Stavka
		{
			get { return m_stavka; }
		}

		/// <summary>Mestoto na stavkata vo fakturata pri korekcija; -1 za nova stavka.</summary>
		public int IndexStavka
		{
			get { return m_indexStavka; }
		}
	}

	public class SendCurrentOperationEventArgs : System.EventArgs
	{
		/// <summary>
		/// Holds the text exactly as given; null or empty text is not rejected.
		/// </summary>
		private string operation;
		
		public SendCurrentOperationEventArgs(
			string op
			)
		{
			this.operation = op;
		}

		public string Operation
		{
			get { return this.operation; }
		}
	}

	#endregion ####

}
