using System.Collections.Generic;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    /// <summary>
    /// Interface for the program modifier factory
    /// </summary>
    public interface IProgramModifierCollectionManagerFactory
    {
        /// <summary>
        /// Creates either an available collection manager for the specified <see cref="ProgramModifierResult"/> or a null object.
        /// </summary>
        /// <param name="side">The <see cref="Side"/> of the hearing instruments.</param>
        /// <param name="programModifierResults">The configured <see cref="ProgramModifierResult"/> for the provided <paramref name="side"/>.</param>
        /// <returns>A new <see cref="IProgramModifierCollectionManager"/> depending on the provided configuration.</returns>
        IProgramModifierCollectionManager Create(Side side,
            IEnumerable<IProgramModifierConfigurationItemResult> programModifierResults);

        /// <summary>
        /// Creates a binaural program modifier collection manager for the specified <see cref="ProgramModifierResult"/> or a null object.
        /// </summary>
        /// <param name="leftProgramModifierResults">The configured <see cref="ProgramModifierResult"/> for the left side.</param>
        /// <param name="rightProgramModifierResults">The configured <see cref="ProgramModifierResult"/> for the right side.</param>
        /// <param name="binauralProgramModifierResults">The configured <see cref="ProgramModifierResult "/> for the both sides.</param>
        /// <returns>Combined program modifier collection manager for the specific sides or the null object.</returns>
        IProgramModifierCollectionManager CreateBinaural(
            IEnumerable<IProgramModifierConfigurationItemResult> leftProgramModifierResults,
            IEnumerable<IProgramModifierConfigurationItemResult> rightProgramModifierResults,
            IEnumerable<IProgramModifierConfigurationItemResult> binauralProgramModifierResults);

        /// <summary>
        /// Creates a <see cref="IPreventDisposableProgramModifierCollectionManager"/> from an existing object
        /// </summary>
        /// <param name="programModifierCollectionManager">The existing <see cref="IProgramModifierCollectionManager"/></param>
        /// <returns>The <see cref="IPreventDisposableProgramModifierCollectionManager"/></returns>
        /// <exception cref="System.ArgumentNullException" />
        IPreventDisposableProgramModifierCollectionManager CreatePreventDisposable(
            IProgramModifierCollectionManager programModifierCollectionManager);

        /// <summary>
        /// Creates a combined program modifier collection manager for the specified <see cref="IProgramModifierCollectionManager"/> or a null object.
        /// </summary>
        /// <param name="programModifierCollectionManagers">The specified program modifier collection managers.</param>
        /// <returns>Combined program modifier collection manager for the specific sides or the null object.</returns>
        IProgramModifierCollectionManager CreateComposite(IEnumerable<IProgramModifierCollectionManager> programModifierCollectionManagers);
    }
}
