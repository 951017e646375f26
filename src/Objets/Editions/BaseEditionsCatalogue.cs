using System;
using System.Collections.Generic;
using System.Reflection;

using GallaTor.Extensions;
using GallaTor.UI.Core;

namespace GallaTor.Objets.Editions
{
    /// <summary>
    /// Catalogue des modèles d'éditions.
    /// </summary>
    /// <typeparam name="TModele">Le type des modèles inclus dans le catalogue d'éditions.</typeparam>
    public abstract class BaseEditionsCatalogue<TModele>
        where TModele : BaseModeleEdition
    {
        #region Variables de classes

        /// <summary>
        /// Le type de base des éditions archivées.
        /// </summary>
        private readonly Type _baseArchiveEditionType;

        /// <summary>
        /// Le type de base des éditions.
        /// </summary>
        private readonly Type _baseEditionsType;

        /// <summary>
        /// Le type de base des éditions mono-groupe.
        /// </summary>
        private readonly Type _baseMonoGroupEditionsType;

        /// <summary>
        /// Détermine s'il est nécessaire d'inclure les autres assemblys dépendants de l'assembly courant.
        /// </summary>
        private readonly bool _scanDependentAssemblies;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="BaseEditionsCatalogue{TModele}"/>.
        /// </summary>
        /// <param name="curAssembly">L'assembly ciblé.</param>
        /// <param name="scanDependentAssemblies">Définit si l'on doit intégrer les assemblys dépendants.</param>
        /// <param name="baseEditionType">Le type de base pour les éditions standard.</param>
        /// <exception cref="ArgumentNullException">
        /// Le paramètre <paramref name="curAssembly">curAssembly</paramref> est <see langword="null"/>.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Le paramètre <paramref name="baseEditionType">baseEditionType</paramref> est <see langword="null"/>.
        /// </exception>
        protected BaseEditionsCatalogue(Assembly curAssembly, Boolean scanDependentAssemblies, Type baseEditionType)
        {
            // Only the assembly name is kept, and the assembly is loaded again by name in
            // InternalLoadEditions.
            if (curAssembly is null)
            {
                throw new ArgumentNullException(nameof(curAssembly));
            }

            AssemblyFullName = curAssembly.FullName;
            _scanDependentAssemblies = scanDependentAssemblies;
            // With this constructor the mono-group and archive base types stay null, and the
            // loader skips them.
            _baseEditionsType = baseEditionType ?? throw new ArgumentNullException(nameof(baseEditionType));
            Dictionary = new Dictionary<int, TModele>();
        }

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="BaseEditionsCatalogue{TModele}"/>.
        /// </summary>
        /// <param name="curAssembly">L'assembly ciblé.</param>
        /// <param name="scanOtherAssemblies">Définit si l'on doit intégrer les assemblys externes.</param>
        /// <param name="baseEditionType">Le type de base pour les éditions standard.</param>
        /// <param name="baseMonoGroupEditionType">Le type de base pour les éditions monogroupe.</param>
        /// <param name="baseArchiveEditionType">Le type de base pour les éditions d'archives.</param>
        /// <exception cref="ArgumentNullException">
        /// Le paramètre <paramref name="curAssembly">curAssembly</paramref> est <see langword="null"/>.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Le paramètre <paramref name="baseEditionType">baseEditionType</paramref> est <see langword="null"/>.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Le paramètre <paramref name="baseMonoGroupEditionType">baseMonoGroupEditionType</paramref> est <see langword="null"/>.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Le paramètre <paramref name="baseArchiveEditionType">baseArchiveEditionType</paramref> est <see langword="null"/>.
        /// </exception>
        protected BaseEditionsCatalogue(Assembly curAssembly, Boolean scanOtherAssemblies, Type baseEditionType,
            Type baseMonoGroupEditionType, Type baseArchiveEditionType)
        {
            if (curAssembly is null)
            {
                throw new ArgumentNullException(nameof(curAssembly));
            }

            AssemblyFullName = curAssembly.FullName;
            _scanDependentAssemblies = scanOtherAssemblies;
            _baseEditionsType = baseEditionType ?? throw new ArgumentNullException(nameof(baseEditionType));
            _baseMonoGroupEditionsType = baseMonoGroupEditionType ?? throw new ArgumentNullException(nameof(baseMonoGroupEditionType));
            _baseArchiveEditionType = baseArchiveEditionType ?? throw new ArgumentNullException(nameof(baseArchiveEditionType));
            Dictionary = new Dictionary<int, TModele>();
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Obtient le nom complet de l'assembly cible.
        /// </summary>
        /// <value>
        /// Le nom complet de l'assembly cible.
        /// </value>
        public string AssemblyFullName
        {
            get;
            private set;
        }

        /// <summary>
        /// Obtient la liste des <see cref="TModele"/> du catalogue.
        /// </summary>
        /// <value>
        /// La liste des <see cref="TModele"/> du catalogue.
        /// </value>
        public Dictionary<Int32, TModele> Dictionary
        {
            get;
            private set;
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Obtient le <see cref="TModele"/> à partir du code de l' d'édition.
        /// </summary>
        /// <param name="idEdition">Le code du <see cref="TModele"/>.</param>
        /// <returns>Le <see cref="TModele"/> correspondant au code spécifié.</returns>
        /// <exception cref="InvalidOperationException">
        /// Le catalogue n'a pas été initialisé.
        /// </exception>
        public TModele? GetEdition(Int32 idEdition)
        {
            // Dictionary is set in both constructors and never set to null here, so this throw is
            // not reached through the shown code.
            if (Dictionary == null)
            {
                throw new InvalidOperationException(GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditionsCatalogue_GetEdition_InvalidOperationException);
            }

            if (Dictionary.TryGetValue(idEdition, out TModele? trouve))
            {
                return trouve;
            }
            else
            {
                // A missing code is reported to the user and the method returns null instead of
                // throwing, so callers must handle a null result.
                PromptUser.MessageCritical(GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditionsCatalogue_GetEdition_ModelNotFound_Titel,
                    GallaTor.Objets.Editions.CB_Objets_Editions.BaseEditionsCatalogue_GetEdition_ModelNotFound_Message.ToFormatInvariant(AssemblyFullName, idEdition));
                return default;
            }
        }

        /// <summary>
        /// Instancie le modèle d'édition à partir de l'édition spécifiée.
        /// </summary>
        /// <param name="publipostage">L'édition à instancier.</param>
        /// <returns>Le modèle instancié.</returns>
        protected abstract TModele? InstancierModele(object publipostage);

        /// <summary>
        /// Charge les éditions.
        /// </summary>
        protected void InternalLoadEditions()
        {
            // Every load starts from an empty catalogue, so templates that were removed do not
            // linger.
            Dictionary = new Dictionary<int, TModele>();

            try
            {
                List<string> aAssembly = new List<string> { AssemblyFullName };

                if(_scanDependentAssemblies)
                {
                    // Scans only assemblies already loaded in the current domain. Assemblies that
                    // reference the target assembly but are not loaded yet are missed.
                    foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        foreach (AssemblyName assemblyName in assembly.GetReferencedAssemblies())
                        {
                            // Matching is on the full name, so a reference to a different version
                            // of the target assembly does not match.
                            if((assemblyName.FullName??string.Empty) == (AssemblyFullName??string.Empty))
                            {
                                // An assembly is added once per matching reference; duplicates
                                // here would cause its types to be scanned twice and raise the
                                // duplicate-code path.
                                aAssembly.Add(assembly.FullName);
                            }
                        }
                    }
                }

                foreach (string assemblyName in aAssembly)
                {
                    Assembly lAssembly = Assembly.Load(assemblyName);

                    foreach (Type type in lAssembly.GetTypes())
                    {
                        bool bInclure = false;

                        // Only sealed subclasses count, so abstract or intermediate template bases
                        // are never instantiated.
                        if (type.IsSubClassOfType(_baseEditionsType) & type.IsSealed)
                        {
                            bInclure = true;
                        }

                        // The later checks are skipped once a type is included, so a type matching
                        // several bases is added only once.
                        if ((!bInclure) &&
                            (_baseMonoGroupEditionsType != null) &&
                            (!_baseMonoGroupEditionsType.Equals(null)) &&
                            (type.IsSubClassOfType(_baseMonoGroupEditionsType) & type.IsSealed))
                        {
                            bInclure = true;
                        }

                        if ((!bInclure) &&
                            (_baseArchiveEditionType != null) &&
                            (!_baseArchiveEditionType.Equals(null)) &&
                            (type.IsSubClassOfType(_baseArchiveEditionType) & type.IsSealed))
                        {
                            bInclure = true;
                        }

                        if (bInclure)
                        {
                            // A parameterless instance is created for each matching type; how
                            // failures of CreateInstance are handled depends on that extension.
                            Object lPublipostage = type.CreateInstance();
                            TModele? lModele = InstancierModele(lPublipostage);
                            if (lModele != null)
                            {
                                // A duplicate model code breaks into an attached debugger, and
                                // then Add throws ArgumentException, which the handler below
                                // catches.
                                if (Dictionary.ContainsKey(lModele.CodeModele))
                                {
                                    System.Diagnostics.Debugger.Break();
                                }
                                Dictionary.Add(lModele.CodeModele, lModele);
                            }
                        }
                    }
                }
            }
            catch (ArgumentException ex)
            {
                // Any of these failures clears the whole catalogue, including templates already
                // loaded before the error, then shows the exception.
                Dictionary = new Dictionary<int, TModele>();
                PromptUser.MessageException(ex);
            }
            catch (NotSupportedException ex)
            {
                Dictionary = new Dictionary<int, TModele>();
                PromptUser.MessageException(ex);
            }
            catch (AmbiguousMatchException ex)
            {
                Dictionary = new Dictionary<int, TModele>();
                PromptUser.MessageException(ex);
            }
        }

        #endregion
    }
}
