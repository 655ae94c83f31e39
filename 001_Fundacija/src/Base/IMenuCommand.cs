using System.Drawing;

namespace evveVio.Base
{
	/// <summary>
	/// Komanda od menito na glavniot prozorec: ikona, tekst (Lang.GetString(STR_ID)) i Execude().
	/// </summary>
	public interface IMenuCommand
	{
		#region IMenu Members
		Image Icon { get; }
		string Text { get; set; }
		#endregion

		#region IMenuCommand Members
		string ID { get; }
		string STR_ID { get; }
		void Execude();
		#endregion
	}
}
