/*
 * Holds a fixed table of public string constants, each pairing an IDH_ identifier with the file
 * name of an .htm help page. The class has no methods, fields or state, so other code only reads
 * these values. Regions follow the application's menu areas, and page names within a region mostly
 * share that region's prefix.
 */
namespace SensoWin.ViewClasses
{
	/// <summary>
	/// Every member is a const and therefore static, so the values are read as
	/// HELP_ALIAS.IDH_xxxxxx without creating an instance. C# copies const values into each
	/// assembly that uses them at compile time, so after changing a file name here, any code that
	/// references it from another assembly must be rebuilt to see the new value.
	/// </summary>
	public class HELP_ALIAS
	{

		#region @HILFEMENÜ

		public const string IDH_100000 = "INDEX.htm";
		public const string IDH_200000 = "EINLEITUNG.htm";
		public const string IDH_210000 = "INSTALLATION.htm";

		#endregion


		#region @DATEI

		/// <summary>
		/// In this region and the ones that follow, the constant with the round number names the
		/// area's own page (DATEI.htm, MESSGERAET.htm, BEARBEITEN.htm, ANSICHT.htm). More specific
		/// pages take larger numbers within the same range.
		/// </summary>
		public const string IDH_310000 = "DATEI.htm";
		public const string IDH_311000 = "DATEI_MESSDATEI_OEFFNEN.htm";
		public const string IDH_312000 = "DATEI_SPEICHERN.htm";
		public const string IDH_313000 = "DATEI_SPEICHERN_UNTER.htm";
		public const string IDH_314000 = "DATEI_EXPORT.htm";
		public const string IDH_315000 = "DATEI_SCHLIESSEN.htm";
		public const string IDH_316000 = "DATEI_DRUCKEN.htm";
		public const string IDH_317000 = "DATEI_SEITENANSICHT.htm";
		public const string IDH_319000 = "DATEI_LETZTE_DATEI.htm";
		public const string IDH_31A000 = "DATEI_BEENDEN.htm";

		#endregion


		#region @MESSGERÄT

		public const string IDH_320000 = "MESSGERAET.htm";
		public const string IDH_321000 = "MESSGERAET_GERAETEEINSTELLUNGEN_GERAETEAUSWAHL.htm";
		/// <summary>
		/// These four pages differ only in their final suffix, and each suffix has its own constant
		/// numbered in steps of 100. In that sequence, IDH_321500 is not used here.
		/// </summary>
		public const string IDH_321100 = "MESSGERAET_GERAETEEINSTELLUNGEN_VERWALTEN_HM1.htm";
		public const string IDH_321200 = "MESSGERAET_GERAETEEINSTELLUNGEN_VERWALTEN_HM2.htm";
		public const string IDH_321300 = "MESSGERAET_GERAETEEINSTELLUNGEN_VERWALTEN_HM3.htm";
		public const string IDH_321400 = "MESSGERAET_GERAETEEINSTELLUNGEN_VERWALTEN_FC1.htm";
		public const string IDH_322000 = "MESSGERAET_MESSGERAETESPEICHER_AUSLESEN.htm";
		public const string IDH_323000 = "MESSGERAET_ONLINEMESSUNG_STARTEN.htm";
		public const string IDH_323100 = "MESSGERAET_ONLINE_PUNKTE.htm";
		public const string IDH_323200 = "MESSGERAET_ONLINE_PROJEKT.htm";
		public const string IDH_323300 = "MESSGERAET_ONLINEMESSUNG_BEENDEN.htm";
		public const string IDH_323400 = "MESSGERAET_ONLINEMESSUNG_UNTERBRECHEN.htm";
		public const string IDH_324000 = "MESSGERAET_MESSGERAETESPRACHE.htm";

		#endregion


		#region AUTO_SEQUENZEN

		public const string IDH_325000 = "AUTO_SEQUENZEN.htm";
		public const string IDH_325100 = "AUTO_SEQUENZEN_NEU.htm";
		public const string IDH_325200 = "AUTO_SEQUENZEN_BEARBEITEN.htm";
		public const string IDH_325300 = "AUTO_SEQUENZEN_ZUORDNEN.htm";
		public const string IDH_325400 = "AUTO_SEQUENZEN_LOESCHEN.htm";

		#endregion


		#region @BEARBEITEN

		public const string IDH_330000 = "BEARBEITEN.htm";
		public const string IDH_331000 = "BEARBEITEN_KURVENDARSTELLUNG.htm";
		/// <summary>
		/// Hyphens are allowed in the string value even though they could not appear in the
		/// constant name. Only the identifier has to follow C# naming rules.
		/// </summary>
		public const string IDH_331100 = "BEARBEITEN_KURVENDARSTELLUNG_X-ACHSE.htm";
		public const string IDH_331200 = "BEARBEITEN_KURVENDARSTELLUNG_Y-ACHSE.htm";
		public const string IDH_331300 = "BEARBEITEN_KURVENDARSTELLUNG_MAUSBLICK.htm";
		public const string IDH_331400 = "BEARBEITEN_KURVENDARSTELLUNG_CURSOR.htm";
		public const string IDH_333000 = "BEARBEITEN_EINFUEGEN.htm";
		public const string IDH_333100 = "BEARBEITEN_EINFUEGEN_KANAELE_AUS_DATEI.htm";
		public const string IDH_333110 = "BEARBEITEN_EINFUEGEN_KANAELE_AUS_DATEI_ANHAENGEN.htm";
		public const string IDH_333200 = "BEARBEITEN_EINFUEGEN_NEUER_KANAL_AUS_TABELLE.htm";
		public const string IDH_333300 = "BEARBEITEN_EINFUEGEN_RECHENKANAL.htm";
		public const string IDH_333400 = "BEARBEITEN_EINFUEGEN_TEXT.htm";
		public const string IDH_333500 = "BEARBEITEN_EINFUEGEN_LINIE.htm";
		public const string IDH_334000 = "BEARBEITEN_EINHEITEN_UMRECHNEN.htm";
		public const string IDH_335000 = "BEARBEITEN_MESSKANAL.htm";
		public const string IDH_336000 = "BEARBEITEN_KANAELE_UND_ACHSEN.htm";
		public const string IDH_337000 = "BEARBEITEN_STATUSFARBEN.htm";
		public const string IDH_337200 = "BEARBEITEN_AUS_ANSICHT_NEUE_MESSDATEI.htm";

		/// <summary>
		/// This entry is placed after IDH_337200 although its number lies between IDH_331400 and
		/// IDH_333000. Declaration order has no effect on the values, so it can be moved freely.
		/// </summary>
		public const string IDH_332000 = "DOKUMENTATION_KOMMENTARE.htm";

		#endregion


		#region @ANSICHT

		public const string IDH_340000 = "ANSICHT.htm";
		public const string IDH_341000 = "ANSICHT_KURVENDARSTELLUNG.htm";
		public const string IDH_341100 = "ANSICHT_OZILLOSKOPDARSTELLUNG.htm";
		public const string IDH_342000 = "ANSICHT_ZAHLENDARSTELLUNG.htm";
		public const string IDH_342100 = "ANSICHT_ZEIGERDARSTELLUNG.htm";
		public const string IDH_343000 = "ANSICHT_BALKENDARSTELLUNG.htm";
		public const string IDH_344000 = "ANSICHT_TABELLENDARSTELLUNG.htm";
		public const string IDH_345000 = "ANSICHT_DETAILLEGENDE.htm";
		public const string IDH_346000 = "ANSICHT_ZOOM.htm";
		public const string IDH_347000 = "ANSICHT_NORMALDARSTELLUNG.htm";
		public const string IDH_348000 = "ANSICHT_SYMBOLLEISTE.htm";
		public const string IDH_348100 = "ANSICHT_WERKZEUGLEISTE.htm";

		#endregion


		#region @EINSTELLUNGEN

		public const string IDH_349000 = "EINSTELLUNGEN.htm";
		public const string IDH_350000 = "EINSTELLUNGEN_GRUNDEINSTELLUNGEN.htm";
		public const string IDH_351000 = "EINSTELLUNGEN_KOMMUNIKATION.htm";
		/// <summary>
		/// TOOLS.htm is grouped with the settings pages under IDH_352000, even though its name
		/// lacks the EINSTELLUNGEN prefix.
		/// </summary>
		public const string IDH_352000 = "TOOLS.htm";

		#endregion


		#region @FENSTER

		public const string IDH_360000 = "FENSTER.htm";

		#endregion


		#region @HILFEMENÜ

		public const string IDH_370000 = "HILFE.htm";

		#endregion


		#region ANALYSE

		public const string IDH_410000 = "FENSTER_ANALYSEFUNKTIONEN.htm";

		#endregion


		#region FILTER

		public const string IDH_420000 = "FENSTER_FILTERN.htm";

		#endregion


		#region @WISSENSWERTES

		public const string IDH_510000 = "WAS_IST_NEU_AN_HDAS7.htm";

		#endregion


		#region @BEISPIELE

		/// <summary>
		/// The example pages use 610000, 620000, 640000 and 650000. No constant here uses 630000.
		/// </summary>
		public const string IDH_610000 = "BEISPIEL_LEISTUNGSKURVE.htm";
		public const string IDH_620000 = "BEISPIEL_P_Q-KENNLINIE.htm";
		public const string IDH_640000 = "BEISPIEL_SOLLWERTKURVE.htm";
		public const string IDH_650000 = "BEISPIEL_PROJEKT.htm";

		#endregion


		#region @LIZENZEN

		public const string IDH_700000 = "LIZENZBEDINGUNGEN.htm";

		#endregion

	}
}
