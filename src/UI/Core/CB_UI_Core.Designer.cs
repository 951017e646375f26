#pragma warning disable

namespace GallaTor.UI.Core {
    /// <summary>
    ///   Classe de ressource fortement typée, destinée, entre autres choses, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CB_UI_Core {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CB_UI_Core() {
        }
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GallaTor.UI.Core.CB_UI_Core", typeof(CB_UI_Core).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Veuillez vérifier les critères de recherche..
        /// </summary>
        internal static string BasePublipostageUIWorker_Publipostage_NoMasseData_Message {
            get {
                return ResourceManager.GetString("BasePublipostageUIWorker_Publipostage_NoMasseData_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun item sélectionné.
        /// </summary>
        internal static string BasePublipostageUIWorker_Publipostage_NoMasseData_Titel {
            get {
                return ResourceManager.GetString("BasePublipostageUIWorker_Publipostage_NoMasseData_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez vérifier les critères de recherche..
        /// </summary>
        internal static string BasePublipostageUIWorker_Publipostage_NoRelanceData_Message {
            get {
                return ResourceManager.GetString("BasePublipostageUIWorker_Publipostage_NoRelanceData_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun item sélectionné.
        /// </summary>
        internal static string BasePublipostageUIWorker_Publipostage_NoRelanceData_Titel {
            get {
                return ResourceManager.GetString("BasePublipostageUIWorker_Publipostage_NoRelanceData_Titel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez vérifier les critères de recherche..
        /// </summary>
        internal static string BasePublipostageUIWorker_Publipostage_NoReponseData_Message {
            get {
                return ResourceManager.GetString("BasePublipostageUIWorker_Publipostage_NoReponseData_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun item sélectionné.
        /// </summary>
        internal static string BasePublipostageUIWorker_Publipostage_NoReponseData_Titel {
            get {
                return ResourceManager.GetString("BasePublipostageUIWorker_Publipostage_NoReponseData_Titel", resourceCulture);
            }
        }
    }
}
#pragma warning restore
