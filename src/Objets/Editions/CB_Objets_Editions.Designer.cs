namespace GallaTor.Objets.Editions {
    /// <summary>
    ///   Classe de ressource fortement typée, destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CB_Objets_Editions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CB_Objets_Editions() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GallaTor.Objets.Editions.CB_Objets_Editions", typeof(CB_Objets_Editions).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à unit &gt; 0.
        /// </summary>
        internal static string BaseDocument_New_ArgumentOutOfRangeException {
            get {
                return ResourceManager.GetString("BaseDocument_New_ArgumentOutOfRangeException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier de sortie donné n&apos;est pas pris en charge. Seuls les formats indiqués par System.Drawing.Imaging.ImageFormat.Bmp, System.Drawing.Imaging.ImageFormat.Jpeg et System.Drawing.Imaging.ImageFormat.Gif sont acceptés..
        /// </summary>
        internal static string BaseDocument_SaveAsPdfFile_NotSupportedException {
            get {
                return ResourceManager.GetString("BaseDocument_SaveAsPdfFile_NotSupportedException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code externe non saisi.
        /// </summary>
        internal static string BaseEditHisto_OnValidating_CodeExterne {
            get {
                return ResourceManager.GetString("BaseEditHisto_OnValidating_CodeExterne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code modèle non saisi.
        /// </summary>
        internal static string BaseEditHisto_OnValidating_CodeModele {
            get {
                return ResourceManager.GetString("BaseEditHisto_OnValidating_CodeModele", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lien externe non saisi.
        /// </summary>
        internal static string BaseEditHisto_OnValidating_ExternalLink {
            get {
                return ResourceManager.GetString("BaseEditHisto_OnValidating_ExternalLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le mode d&apos;édition de cet historique est incohérent..
        /// </summary>
        internal static string BaseEditHisto_OnValidating_ModeEdition {
            get {
                return ResourceManager.GetString("BaseEditHisto_OnValidating_ModeEdition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saisie incomplète.
        /// </summary>
        internal static string BaseEditHisto_OnValidating_SaisieIncomplete {
            get {
                return ResourceManager.GetString("BaseEditHisto_OnValidating_SaisieIncomplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les un ou plusieurs suivis sont mal initialisés..
        /// </summary>
        internal static string BaseEditHisto_OnValidating_Suivis {
            get {
                return ResourceManager.GetString("BaseEditHisto_OnValidating_Suivis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suivis is already loading..
        /// </summary>
        internal static string BaseEditHisto_Suivis_IsAlreadyLoading {
            get {
                return ResourceManager.GetString("BaseEditHisto_Suivis_IsAlreadyLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fournisseur.
        /// </summary>
        internal static string BaseEditHistoSuivi_IdentiteEntiteMetier {
            get {
                return ResourceManager.GetString("BaseEditHistoSuivi_IdentiteEntiteMetier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Initial.
        /// </summary>
        internal static string BaseEditHistoSuivi_LibelleRelance_Initial {
            get {
                return ResourceManager.GetString("BaseEditHistoSuivi_LibelleRelance_Initial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Relance N°{0}.
        /// </summary>
        internal static string BaseEditHistoSuivi_LibelleRelance_RelanceNum {
            get {
                return ResourceManager.GetString("BaseEditHistoSuivi_LibelleRelance_RelanceNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En attente.
        /// </summary>
        internal static string BaseEditHistoSuivi_LibelleSuivi_AttenteReponse {
            get {
                return ResourceManager.GetString("BaseEditHistoSuivi_LibelleSuivi_AttenteReponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non suivi.
        /// </summary>
        internal static string BaseEditHistoSuivi_LibelleSuivi_NonSuivi {
            get {
                return ResourceManager.GetString("BaseEditHistoSuivi_LibelleSuivi_NonSuivi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Relancé.
        /// </summary>
        internal static string BaseEditHistoSuivi_LibelleSuivi_Relance {
            get {
                return ResourceManager.GetString("BaseEditHistoSuivi_LibelleSuivi_Relance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réponse obtenue.
        /// </summary>
        internal static string BaseEditHistoSuivi_LibelleSuivi_Repondu {
            get {
                return ResourceManager.GetString("BaseEditHistoSuivi_LibelleSuivi_Repondu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Histo d&apos;édition invalide.
        /// </summary>
        internal static string BaseEditHistoSuivi_OnValidating_CdEditHisto {
            get {
                return ResourceManager.GetString("BaseEditHistoSuivi_OnValidating_CdEditHisto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Incohérence entre le code réponse et la date de réponse.
        /// </summary>
        internal static string BaseEditHistoSuivi_OnValidating_CdReponse_NotDtReponse {
            get {
                return ResourceManager.GetString("BaseEditHistoSuivi_OnValidating_CdReponse_NotDtReponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date/heure d&apos;édition invalide.
        /// </summary>
        internal static string BaseEditHistoSuivi_OnValidating_DtHeEdition {
            get {
                return ResourceManager.GetString("BaseEditHistoSuivi_OnValidating_DtHeEdition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Incohérence entre la date de réponse et le code réponse.
        /// </summary>
        internal static string BaseEditHistoSuivi_OnValidating_NotCdReponse_DtReponse {
            get {
                return ResourceManager.GetString("BaseEditHistoSuivi_OnValidating_NotCdReponse_DtReponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saisie incomplète.
        /// </summary>
        internal static string BaseEditHistoSuivi_OnValidating_SaisieIncomplete {
            get {
                return ResourceManager.GetString("BaseEditHistoSuivi_OnValidating_SaisieIncomplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Premier historique envoyé au tiers.
        /// </summary>
        internal static string BaseEditHistoSuivi_TypeEntiteMetier {
            get {
                return ResourceManager.GetString("BaseEditHistoSuivi_TypeEntiteMetier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;édition n&apos;est pas persistante..
        /// </summary>
        internal static string BaseEditHistoView_CreateView_EstPersistantExceptionMessage {
            get {
                return ResourceManager.GetString("BaseEditHistoView_CreateView_EstPersistantExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;édition doit avoir été enregistrée après modifications..
        /// </summary>
        internal static string BaseEditHistoView_CreateView_IsDirtyExceptionMessage {
            get {
                return ResourceManager.GetString("BaseEditHistoView_CreateView_IsDirtyExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de créer une vue pour une édition d&apos;un rang supérieur à 2 (Référence au rang d&apos;édition 0 `initial`, 1 première relance, 2 seconde relance ).
        /// </summary>
        internal static string BaseEditHistoView_CreateView_RangExceptionMessage {
            get {
                return ResourceManager.GetString("BaseEditHistoView_CreateView_RangExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La méthode n&apos;a pas pu être exécutée..
        /// </summary>
        internal static string BaseEditionsCatalogue_GetEdition_InvalidOperationException {
            get {
                return ResourceManager.GetString("BaseEditionsCatalogue_GetEdition_InvalidOperationException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune édition n&apos;a pu être retrouvée dans le fichier d&apos;édition {0} pour le numéro de modèle d&apos;édition {1}..
        /// </summary>
        internal static string BaseEditionsCatalogue_GetEdition_ModelNotFound_Message {
            get {
                return ResourceManager.GetString("BaseEditionsCatalogue_GetEdition_ModelNotFound_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Edition non trouvée.
        /// </summary>
        internal static string BaseEditionsCatalogue_GetEdition_ModelNotFound_Titel {
            get {
                return ResourceManager.GetString("BaseEditionsCatalogue_GetEdition_ModelNotFound_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La vue ne contient pas l&apos;entité attendue..
        /// </summary>
        internal static string BaseEditionsCatalogue_InternalLoadEditions_InvalidOperationException {
            get {
                return ResourceManager.GetString("BaseEditionsCatalogue_InternalLoadEditions_InvalidOperationException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas d&apos;apercu pour les impressions en série..
        /// </summary>
        internal static string BaseEtat_Apercu_NotImplementedException {
            get {
                return ResourceManager.GetString("BaseEtat_Apercu_NotImplementedException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le type d&apos;impression n&apos;a pas été défini..
        /// </summary>
        internal static string BaseEtat_EtatPrintType_InvalidOperationException {
            get {
                return ResourceManager.GetString("BaseEtat_EtatPrintType_InvalidOperationException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre de lignes dans le corps aurait pu dépasser la capacité maximale..
        /// </summary>
        internal static string BaseEtat_OnPaggingOverflow_Exception {
            get {
                return ResourceManager.GetString("BaseEtat_OnPaggingOverflow_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarde PDF non définie pour les documents multiples..
        /// </summary>
        internal static string BaseEtat_PDF_NotSupportedException {
            get {
                return ResourceManager.GetString("BaseEtat_PDF_NotSupportedException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée du texte de bas de page.
        /// </summary>
        internal static string BaseEtat_PrintBasDePage_Text {
            get {
                return ResourceManager.GetString("BaseEtat_PrintBasDePage_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;imprimer tant que le contenu de l&apos;état n&apos;a pas été initialisé..
        /// </summary>
        internal static string BaseEtat_PromptInfoNoElement_Message {
            get {
                return ResourceManager.GetString("BaseEtat_PromptInfoNoElement_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impression de l&apos;état.
        /// </summary>
        internal static string BaseEtat_PromptInfoNoElement_Titel {
            get {
                return ResourceManager.GetString("BaseEtat_PromptInfoNoElement_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;imprimer tant que les paramètres de l&apos;état n&apos;ont pas été initialisés..
        /// </summary>
        internal static string BaseEtat_PromptParamNotInitialized_Message {
            get {
                return ResourceManager.GetString("BaseEtat_PromptParamNotInitialized_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impression de l&apos;état.
        /// </summary>
        internal static string BaseEtat_PromptParamNotInitialized_Titel {
            get {
                return ResourceManager.GetString("BaseEtat_PromptParamNotInitialized_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun document ! vous devez soit charger un document ou en ajouter un.
        /// </summary>
        internal static string BaseEtatDocument_DocNull {
            get {
                return ResourceManager.GetString("BaseEtatDocument_DocNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;écrire de données dans un document fermé en mode d&apos;écreture seulement..
        /// </summary>
        internal static string BaseEtatDocument_InternalWriteData_InvalidOperationException_DocClosedError {
            get {
                return ResourceManager.GetString("BaseEtatDocument_InternalWriteData_InvalidOperationException_DocClosedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;écrire de données dans un document imprimé (réinitialiser le contenu du document (Using Reset))..
        /// </summary>
        internal static string BaseEtatDocument_InternalWriteData_InvalidOperationException_DocPrinted {
            get {
                return ResourceManager.GetString("BaseEtatDocument_InternalWriteData_InvalidOperationException_DocPrinted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;imprimer un document fermé en mode écriture seulement !.
        /// </summary>
        internal static string BaseEtatDocument_Print_InvalidOperationException_DocClosedError {
            get {
                return ResourceManager.GetString("BaseEtatDocument_Print_InvalidOperationException_DocClosedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Plus aucun document chargé ! vous devez soit charger un document ou en ajouter un..
        /// </summary>
        internal static string BaseEtatDocument_Print_InvalidOperationException_DocNull {
            get {
                return ResourceManager.GetString("BaseEtatDocument_Print_InvalidOperationException_DocNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Document déjà imprimé ! pour pouvoir réimprimer le résultat il faut Réinitialiser le document(Using Reset) pour pouvoir réimprimer..
        /// </summary>
        internal static string BaseEtatDocument_Print_InvalidOperationException_DocPrinted {
            get {
                return ResourceManager.GetString("BaseEtatDocument_Print_InvalidOperationException_DocPrinted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le document n&apos;a pas été totalement initialisé..
        /// </summary>
        internal static string BaseEtatDocument_Print_InvalidOperationException_DocWaitingData {
            get {
                return ResourceManager.GetString("BaseEtatDocument_Print_InvalidOperationException_DocWaitingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de réinitialiser un document fermé en mode d&apos;écriture seulement.Utilisez Dispose à la place..
        /// </summary>
        internal static string BaseEtatDocument_ResetWrittenData_ResetDenied {
            get {
                return ResourceManager.GetString("BaseEtatDocument_ResetWrittenData_ResetDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de document chargé ! vous devez d&apos;abord charger un document .
        /// </summary>
        internal static string BaseEtatDocument_ResetWrittenData_ResetDenied_DocNull {
            get {
                return ResourceManager.GetString("BaseEtatDocument_ResetWrittenData_ResetDenied_DocNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de sauvegrder un document fermé en mode d&apos;écriture seulement !.
        /// </summary>
        internal static string BaseEtatDocument_SaveAsPdfFile_InvalidOperationException_DocClosedError {
            get {
                return ResourceManager.GetString("BaseEtatDocument_SaveAsPdfFile_InvalidOperationException_DocClosedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Plus aucun document chargé ! vous devez soit charger un document ou en ajouter un..
        /// </summary>
        internal static string BaseEtatDocument_SaveAsPdfFile_InvalidOperationException_DocNull {
            get {
                return ResourceManager.GetString("BaseEtatDocument_SaveAsPdfFile_InvalidOperationException_DocNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de sauvegarder un document imprimé ! vous devez réinitialiser le document(Using Reset) pour pouvoir 
        ///enregistrer le résultat sous forme d&apos;un autre document..
        /// </summary>
        internal static string BaseEtatDocument_SaveAsPdfFile_InvalidOperationException_DocPrinted {
            get {
                return ResourceManager.GetString("BaseEtatDocument_SaveAsPdfFile_InvalidOperationException_DocPrinted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le document n&apos;a pas été totalement initialisé..
        /// </summary>
        internal static string BaseEtatDocument_SaveAsPdfFile_InvalidOperationException_DocWaitingData {
            get {
                return ResourceManager.GetString("BaseEtatDocument_SaveAsPdfFile_InvalidOperationException_DocWaitingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez patienter, récupération de la liste des documents en cours...
        /// </summary>
        internal static string BasePublipostage_ChooseDocuments_Message {
            get {
                return ResourceManager.GetString("BasePublipostage_ChooseDocuments_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ChooseDocuments impossible.
        /// </summary>
        internal static string BasePublipostage_ChooseDocuments_NotImplementedException {
            get {
                return ResourceManager.GetString("BasePublipostage_ChooseDocuments_NotImplementedException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lecture des documents en cours....
        /// </summary>
        internal static string BasePublipostage_ChooseDocuments_StatusMessage {
            get {
                return ResourceManager.GetString("BasePublipostage_ChooseDocuments_StatusMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Document en cours.
        /// </summary>
        internal static string BasePublipostage_ChooseDocuments_Titel {
            get {
                return ResourceManager.GetString("BasePublipostage_ChooseDocuments_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermeture du document en cours.
        /// </summary>
        internal static string BasePublipostage_CloseDocuments_StatusMessage {
            get {
                return ResourceManager.GetString("BasePublipostage_CloseDocuments_StatusMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajout éléments.
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElement_AjoutElement {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElement_AjoutElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajout d&apos;éléments.
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElement_AjoutEnCours {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElement_AjoutEnCours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;ajouter des éléments dans la liste pour les raisons l&apos;un ou plusieurs des réponses des éléments de la liste sont incohérentes..
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElement_AjoutNonAutorise_Message {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElement_AjoutNonAutorise_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajout non autorise.
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElement_AjoutNonAutorise_Titel {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElement_AjoutNonAutorise_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;élément {0} existe déjà dans la liste des tiers à imprimer..
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElement_DoublonDansLaListe_Message {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElement_DoublonDansLaListe_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Doublon dans la liste des tiers à imprimer.
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElement_DoublonDansLaListe_Titel {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElement_DoublonDansLaListe_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;élément {0} n&apos;est pas valide.
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElement_ElementNonValide_Message {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElement_ElementNonValide_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Élément non valide.
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElement_ElementNonValide_Titel {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElement_ElementNonValide_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;ajouter l&apos;élément à la liste l&apos;entité n&apos;est pas définie..
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElement_EntityNotDefinied_Message {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElement_EntityNotDefinied_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;entité n&apos;est pas définie.
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElement_EntityNotDefinied_Titel {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElement_EntityNotDefinied_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;ajouter l&apos;élément à la liste l&apos;élément n&apos;est pas valide..
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElement_ValidateEntity {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElement_ValidateEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajout élément.
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElementRelance_AjoutElement {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElementRelance_AjoutElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajout réponse.
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElementRelance_AjoutElementRelance {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElementRelance_AjoutElementRelance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;ajouter des réponses dans la liste pour les raisons l&apos;un ou plusieurs des réponses des éléments de la liste sont incohérentes..
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElementRelance_AjoutNonAutorise_Message {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElementRelance_AjoutNonAutorise_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajout non autorisé.
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElementRelance_AjoutNonAutorise_Titel {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElementRelance_AjoutNonAutorise_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;élément existe déjà dans la liste..
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElementRelance_DoublonDansLaListe_Message {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElementRelance_DoublonDansLaListe_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Doublon dans la liste.
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElementRelance_DoublonDansLaListe_Titel {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElementRelance_DoublonDansLaListe_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez patienter, validation d&apos;un nouvel élément en cours...
        /// </summary>
        internal static string BasePublipostage_InternalAjouterElementRelance_ValidationElementEnCours {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalAjouterElementRelance_ValidationElementEnCours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Validation des réponses.
        /// </summary>
        internal static string BasePublipostage_InternalEnregistreReponse_ClotureValidationReponse {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalEnregistreReponse_ClotureValidationReponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;enregistrer la réponse saisie : {0}.
        /// </summary>
        internal static string BasePublipostage_InternalEnregistreReponse_ReponseNonEnregistree_Message {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalEnregistreReponse_ReponseNonEnregistree_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrement de la réponse.
        /// </summary>
        internal static string BasePublipostage_InternalEnregistreReponse_ReponseNonEnregistree_Titel {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalEnregistreReponse_ReponseNonEnregistree_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez patienter, validation d&apos;une nouvelle réponse en cours...
        /// </summary>
        internal static string BasePublipostage_InternalEnregistreReponse_ValidationReponseEnCours {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalEnregistreReponse_ValidationReponseEnCours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarde en cours......
        /// </summary>
        internal static string BasePublipostage_InternalSaveAsPdfFile_SauvegardeEnCours {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalSaveAsPdfFile_SauvegardeEnCours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression d&apos;élément.
        /// </summary>
        internal static string BasePublipostage_InternalSupprimerElement_SuppressionElementEnCours {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalSupprimerElement_SuppressionElementEnCours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression relance.
        /// </summary>
        internal static string BasePublipostage_InternalSupprimerElementRelance_SuppressionElementEnCours {
            get {
                return ResourceManager.GetString("BasePublipostage_InternalSupprimerElementRelance_SuppressionElementEnCours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode d&apos;édition non défini.
        /// </summary>
        internal static string BasePublipostage_LoadGroups_ModeEditionNonDefini {
            get {
                return ResourceManager.GetString("BasePublipostage_LoadGroups_ModeEditionNonDefini", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il n&apos;y a pas de modèles disponibles, vous devez d&apos;abord initialiser les modèles d&apos;éditions (Style,Modèle,Taille,Format) avant toute impression..
        /// </summary>
        internal static string BasePublipostage_LoadGroups_NoModel {
            get {
                return ResourceManager.GetString("BasePublipostage_LoadGroups_NoModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ouverture des documents.
        /// </summary>
        internal static string BasePublipostage_OpenDocuments_StatusMessage {
            get {
                return ResourceManager.GetString("BasePublipostage_OpenDocuments_StatusMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez patienter recherche des imprimantes disponibles....
        /// </summary>
        internal static string BasePublipostage_Print_ChoixImprimante {
            get {
                return ResourceManager.GetString("BasePublipostage_Print_ChoixImprimante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ChoixImprimante impossible pour impression automatique.
        /// </summary>
        internal static string BasePublipostage_Print_ChoixImprimante_NotImplementedException {
            get {
                return ResourceManager.GetString("BasePublipostage_Print_ChoixImprimante_NotImplementedException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Clôture des éléments.
        /// </summary>
        internal static string BasePublipostage_Print_CloturePublipostage {
            get {
                return ResourceManager.GetString("BasePublipostage_Print_CloturePublipostage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrement en cours.
        /// </summary>
        internal static string BasePublipostage_Print_EnregistrementEnCours {
            get {
                return ResourceManager.GetString("BasePublipostage_Print_EnregistrementEnCours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impression en cours....
        /// </summary>
        internal static string BasePublipostage_Print_ImpressionEnCours {
            get {
                return ResourceManager.GetString("BasePublipostage_Print_ImpressionEnCours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impression en cours avec paramètres {0}.
        /// </summary>
        internal static string BasePublipostage_Print_ImpressionEnCours_WithParam {
            get {
                return ResourceManager.GetString("BasePublipostage_Print_ImpressionEnCours_WithParam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Initialisation.
        /// </summary>
        internal static string BasePublipostage_Print_InitialisationPublipostage {
            get {
                return ResourceManager.GetString("BasePublipostage_Print_InitialisationPublipostage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une impression en série a planté. Message d&apos;erreur : {0}.
        /// </summary>
        internal static string BasePublipostage_Print_PrintError_Message {
            get {
                return ResourceManager.GetString("BasePublipostage_Print_PrintError_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impression en série.
        /// </summary>
        internal static string BasePublipostage_Print_PrintError_Titel {
            get {
                return ResourceManager.GetString("BasePublipostage_Print_PrintError_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;entité n&apos;a pas pu être lue..
        /// </summary>
        internal static string BasePublipostage_Reedition_EntityNotLoaded_Message {
            get {
                return ResourceManager.GetString("BasePublipostage_Reedition_EntityNotLoaded_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ré-Édition impossible.
        /// </summary>
        internal static string BasePublipostage_Reedition_EntityNotLoaded_Titel {
            get {
                return ResourceManager.GetString("BasePublipostage_Reedition_EntityNotLoaded_Titel", resourceCulture);
            }
        }
    }
}
