-- Semata na bazata so pocetnite podatoci; se primenuva na nova baza.
CREATE TABLE Konfiguracija (Kluc TEXT PRIMARY KEY, Vrednost TEXT);
INSERT INTO Konfiguracija VALUES ('FISCPATH', 'fiskal/');
INSERT INTO Konfiguracija VALUES ('FISCPRINT', '01');
INSERT INTO Konfiguracija VALUES ('FISCAL', 'D');
INSERT INTO Konfiguracija VALUES ('CENISODDV', 'D');
INSERT INTO Konfiguracija VALUES ('POSREDNIKDANE', 'N');
INSERT INTO Konfiguracija VALUES ('PRINTTIPFAKTURA', 'D');
INSERT INTO Konfiguracija VALUES ('EXCEL_DANE', 'N');
INSERT INTO Konfiguracija VALUES ('EXCEL_PATEKA', 'IzlezniFakturi.xml');
INSERT INTO Konfiguracija VALUES ('CENA_DECIMALNI_MESTA', '2');
INSERT INTO Konfiguracija VALUES ('KOLICINA_DECIMALNI_MESTA', '3');
INSERT INTO Konfiguracija VALUES ('DOMASNA_VALUTA', 'ДЕН');
INSERT INTO Konfiguracija VALUES ('DALI_DOMASNI_PROIZODI', 'D');
INSERT INTO Konfiguracija VALUES ('LINEPRINTERPORT', 'pecatar.txt');
INSERT INTO Konfiguracija VALUES ('BLAGODARNOST', 'Ви благодариме!');

CREATE TABLE Korisnik (Ime TEXT, Adresa TEXT, Mesto TEXT, Telefon TEXT, Telefax TEXT, email TEXT, DanocenBroj TEXT);
INSERT INTO Korisnik VALUES ('Трговско друштво Пример ДООЕЛ', 'ул. Македонија бр. 1', 'Скопје', '02/3100-100', '02/3100-101', 'info@primer.mk', '4030999123456');

CREATE TABLE TipNaDokument (Numeracija TEXT PRIMARY KEY, Ime TEXT, NalogEkstenzija INTEGER, PosledenBroj INTEGER, PosledenDokumentID INTEGER);
INSERT INTO TipNaDokument VALUES ('009', 'Излезна фактура', 9, 0, 0);

CREATE TABLE Tarifa (Tarifa TEXT PRIMARY KEY, TarifaIme TEXT, Procent REAL, Aktivna TEXT);
INSERT INTO Tarifa VALUES ('А', 'ДДВ 18%', 18, 'D');
INSERT INTO Tarifa VALUES ('Б', 'ДДВ 5%', 5, 'N');
INSERT INTO Tarifa VALUES ('В', 'Ослободено 0%', 0, 'N');

CREATE TABLE EdMerka (Edmerka TEXT PRIMARY KEY, EdmerkaIme TEXT, Aktivna TEXT);
INSERT INTO EdMerka VALUES ('ком', 'комад', 'D');
INSERT INTO EdMerka VALUES ('кг', 'килограм', 'N');
INSERT INTO EdMerka VALUES ('л', 'литар', 'N');
INSERT INTO EdMerka VALUES ('м', 'метар', 'N');

CREATE TABLE Placanje (Placanje TEXT PRIMARY KEY, PlacanjeIme TEXT, Osnovno TEXT);
INSERT INTO Placanje VALUES ('01', 'Готовина', 'D');
INSERT INTO Placanje VALUES ('02', 'Вирман', 'N');
INSERT INTO Placanje VALUES ('03', 'Картичка', 'N');

CREATE TABLE Valuta (Valuta TEXT PRIMARY KEY, ValutaIme TEXT, Kurs REAL, Aktivna TEXT);
INSERT INTO Valuta VALUES ('ДЕН', 'Денар', 1, 'D');
INSERT INTO Valuta VALUES ('EUR', 'Евро', 61.5, 'N');
INSERT INTO Valuta VALUES ('USD', 'Долар', 55.2, 'N');

CREATE TABLE ZiroSmetka (ZiroSmetkaID TEXT PRIMARY KEY, ZiroSmetka TEXT, DeponentnaBanka TEXT, Aktivna TEXT);
INSERT INTO ZiroSmetka VALUES ('1', '300000000123456', 'Комерцијална банка АД Скопје', 'D');

CREATE TABLE Lice (Lice TEXT PRIMARY KEY, LiceIme TEXT, Aktivno TEXT);
INSERT INTO Lice VALUES ('01', 'Марија Петровска', 'D');

CREATE TABLE Komintent (Sifra TEXT PRIMARY KEY, Ime TEXT, Adresa TEXT, Mesto TEXT, DanocenBroj TEXT);

CREATE TABLE Proizvod (ProizvodSifra TEXT PRIMARY KEY, ProizvodIme TEXT, Edmerka TEXT, Tarifa TEXT, ProdaznaCena REAL, PlatenDanok TEXT, DomasenProizvod TEXT);

CREATE TABLE IzleznaFaktura (DocumentID INTEGER PRIMARY KEY, Broj TEXT, TipNaIzleznaFaktura INTEGER, IspratnicaBroj TEXT, Nalog REAL,
	FirmaSifra TEXT, FirmaIme TEXT, Posrednik TEXT, PosrednikIme TEXT, ZiroSmetkaID TEXT, ZiroSmetkaIme TEXT, DeponentnaBanka TEXT,
	Datum TEXT, DatumNaDDO TEXT, RokNaPlacanje INTEGER, Placanje TEXT, RabatProcent REAL, Komentar TEXT,
	ManipulativniTrosociSoDDV REAL, ManipulativniTrosociBezDDV REAL, TransportSoDDV REAL, TransportBezDDV REAL, FakturantID TEXT, FakturantIme TEXT, StokataJaPrimil TEXT, Direktor TEXT,
	Valuta TEXT, Kurs REAL, Paleti INTEGER, Paketi INTEGER, BrutoKG REAL, NetoKG REAL);

CREATE TABLE StavkaIzleznaFaktura (DocumentID INTEGER, RedenBroj INTEGER, ProizvodSifra TEXT, ProizvodIme TEXT, Edmerka TEXT,
	Tarifa TEXT, TarifaProcent REAL, RabatProcent REAL, Kolicina REAL, ProdaznaCenaSoDDV REAL, ArtikalDDV TEXT, DomasenProizvod TEXT);

CREATE TABLE FiskalenStatus (DocumentID INTEGER PRIMARY KEY, Datum TEXT, Status TEXT);
