-- Tables of the program's database (Fic.bddGenrsa) that the jobs read and no code creates, in Jet SQL.
-- Applied by Quatevia.Pmsi.Genrsa.SchemaBd.CreerBase when the program first creates its database:
-- a table that already exists is kept as it is.

-- Automatic batch processing (frTraitement.TraitementAutomatique.cs: TraitementAutomatique).
CREATE TABLE batch (id COUNTER PRIMARY KEY, faire TEXT(1), traitLamda TEXT(1), repertoiresortie TEXT(255), mode_medecines TEXT(50));
CREATE TABLE fichiers_traitement (batch_id INTEGER, faire TEXT(1), chemin_fichier TEXT(255), type_fichier TEXT(50));

-- Automation parameters (Fenetres/ParamAutomatisation*.cs).
CREATE TABLE Parametrage_automatisation (Numero_Finess TEXT(9), Actif TEXT(50), Exporter_enCoursLAMDA TEXT(50), Type_FICMed_ou_FICSej TEXT(50), Repertoire_export_EPMSI TEXT(255));
CREATE TABLE Parametrage_automatisation_fichier (Numero_Finess TEXT(9), Actif TEXT(50), Type_fichier TEXT(50), Fichier TEXT(255));
-- What the window reads back: each FINESS's parameters with its files (one row a file).
CREATE VIEW Automatisation AS SELECT p.Numero_Finess AS NoFiness, p.Repertoire_export_EPMSI AS entre_dossier, p.Actif AS lesMed_a_traiter, p.Exporter_enCoursLAMDA AS IsIncludeLamda, p.Type_FICMed_ou_FICSej AS TypeDeMedAGenerer, f.Type_fichier AS typeFic, f.Actif AS actif, f.Fichier AS fichier FROM Parametrage_automatisation AS p LEFT JOIN Parametrage_automatisation_fichier AS f ON f.Numero_Finess = p.Numero_Finess;

-- Medical units (ETAPESTT/TraitUM*.cs, UtilRecUM).
CREATE TABLE UM (ID COUNTER PRIMARY KEY, COTUM TEXT(4), UNITEFONCT TEXT(9), AGE TEXT(200), TYPUM TEXT(3), COTYP TEXT(10), COGHM TEXT(1), DATENT TEXT(10), EPI_ID TEXT(20), EPI_RUM TEXT(20), UM_FINESS TEXT(9), UMS_FlagUFFicti INTEGER, UM_DATENT TEXT(10), UM_HEUREENT TEXT(5), UM_DATESORT TEXT(10), UM_HEURESORT TEXT(5), NumFINESS TEXT(9), NumFinessGeo TEXT(9), TypAccTj TEXT(2), NumRSS TEXT(20), AnDeb TEXT(8), DadAcc TEXT(8), HadAcc TEXT(4), DatSortie TEXT(8), Doublon TEXT(1));
CREATE TABLE Sej_Epi (EPI_ID TEXT(20), SEJ_NUM TEXT(20), EPI_NUM TEXT(20));
CREATE TABLE COTUMDATENT_TP (COTUM TEXT(4));
CREATE TABLE T_UM_EXH (FINESS TEXT(9), ANNEE_REF TEXT(10), DATE_DEBUT_SEJOUR TEXT(10), DATE_FIN_SEJOUR TEXT(10), NBJ_PRES TEXT(10), TYP_AUTORISATION TEXT(3), TYP_EXH TEXT(3), NON_RESPECT TEXT(1), DELETED TEXT(1));
CREATE TABLE T_UM_EXH_RECAP (DATE_DEBUT_SEJOUR TEXT(10), FINESS TEXT(9), NIVEAU_RECAP TEXT(1), TYP_AUTORISATION TEXT(3), TYP_EXH TEXT(3), NBJ_PRES TEXT(10), ANNEE TEXT(4), NON_RESPECT TEXT(1));
CREATE TABLE tabModifHosp (TYPEUM TEXT(3), field3 TEXT(2));

-- Reference tables of the medical units, read by TraitUM.Tableaux.cs under the names of the sheets [sih_ref$] (types of
-- activity and of authorisation, hospitalisation modes) and [sih_refPST$] (the units); their rows are not in the
-- repository, so they ship empty.
CREATE TABLE [sih_ref$] (TYPE_ACTIVITE TEXT(50), TypDonnee TEXT(20), MOD_HOSPIT TEXT(2), TYP_AUTORISATION TEXT(50), TYP_AUT TEXT(3));
CREATE TABLE [sih_refPST$] (UM TEXT(4));
