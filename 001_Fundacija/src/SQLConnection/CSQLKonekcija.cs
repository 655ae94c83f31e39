/*
 * Static access to a SQLite file. Procitaj, Izvrsi and Vrednost each open their own connection
 * through Otvori, bind the arguments as @p0, @p1, ... and dispose the connection when done. Otvori
 * runs the embedded Baza.sql script the first time, when the file does not yet exist. The path
 * comes from the Baza app setting, read once and cached, falls back to smetkovodstvo.db, and can
 * be overridden through the setter.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace evveVio.SQLConnection
{
	/// <summary>
	/// Konekcija so bazata (SQLite). Patekata e postavkata "Baza" na programata;
	/// novata baza ja dobiva semata so pocetnite podatoci (Baza.sql).
	/// </summary>
	public static class CSQLKonekcija
	{
		private static string m_patekaNaBaza;

		public static string PatekaNaBaza
		{
			get
			{
				if (m_patekaNaBaza == null)
					m_patekaNaBaza = ConfigurationManager.AppSettings["Baza"] ?? "smetkovodstvo.db";
				return m_patekaNaBaza;
			}
			set { m_patekaNaBaza = value; }
		}

		public static SqliteConnection Otvori()
		{
			// The existence check has to run before Open, because opening creates an empty file
			// and the schema script would then never run.
			bool nova = !File.Exists(PatekaNaBaza);
			SqliteConnection konekcija = new SqliteConnection("Data Source=" + PatekaNaBaza);
			konekcija.Open();
			if (nova)
			{
				using (StreamReader sema = new StreamReader(typeof(CSQLKonekcija).Assembly.GetManifestResourceStream("evveVio.SQLConnection.Baza.sql")))
				using (SqliteCommand komanda = new SqliteCommand(sema.ReadToEnd(), konekcija))
					komanda.ExecuteNonQuery();
			}
			return konekcija;
		}

		private static SqliteCommand Komanda(SqliteConnection konekcija, string sql, object[] parametri)
		{
			SqliteCommand komanda = new SqliteCommand(sql, konekcija);
			for (int i = 0; i < parametri.Length; i++)
				komanda.Parameters.AddWithValue("@p" + i, parametri[i] ?? DBNull.Value);
			return komanda;
		}

		/// <summary>Redovite na prasanjeto; parametrite se @p0, @p1, ...</summary>
		public static DataTable Procitaj(string sql, params object[] parametri)
		{
			using (SqliteConnection konekcija = Otvori())
			using (SqliteCommand komanda = Komanda(konekcija, sql, parametri))
			using (SqliteDataReader citac = komanda.ExecuteReader())
			{
				DataTable tabela = new DataTable();
				// Load reads every row while the reader and connection are still open, so the
				// returned table can be used after both are disposed.
				tabela.Load(citac);
				return tabela;
			}
		}

		public static int Izvrsi(string sql, params object[] parametri)
		{
			using (SqliteConnection konekcija = Otvori())
			using (SqliteCommand komanda = Komanda(konekcija, sql, parametri))
				return komanda.ExecuteNonQuery();
		}

		public static object Vrednost(string sql, params object[] parametri)
		{
			using (SqliteConnection konekcija = Otvori())
			using (SqliteCommand komanda = Komanda(konekcija, sql, parametri))
				return komanda.ExecuteScalar();
		}
	}
}
