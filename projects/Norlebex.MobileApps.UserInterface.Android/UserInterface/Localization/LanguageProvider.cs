/*
 * Builds, once in the constructor, the list of cultures for which the translation manager's
 * resource managers hold translations, and exposes it unchanged through AvailableLanguages. The
 * first culture with the two-letter name en is placed first. After it, each culture whose resource
 * set one of the managers can load is appended once, in GetCultures order.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Presentation.Localization;

#endregion

namespace Norlebex.MobileApps.UserInterface.Localization
{
  public sealed class LanguageProvider : ILanguageProvider
  {
    #region Fields

    private IEnumerable<CultureInfo> _availableLanguages;

    private readonly ITranslationManager _translationManager;

    #endregion

    #region Constructors and Destructor

    public LanguageProvider(ITranslationManager translationManager)
    {
      _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
      LoadAvailableLanguages();
    }
    #endregion

    #region Properties

    public IEnumerable<CultureInfo> AvailableLanguages
    {
      get
      {
        return _availableLanguages;
      }
    }
    #endregion

    #region Methods
    
    /// <summary>
    ///   Get all available languages from the resource managers and checks them against
    ///   all available culture information. In case they (CultureInfo and Language) supported
    ///   they will be added to the available languages list.
    /// </summary>
    private void LoadAvailableLanguages()
    {
      var supportedLanguages = new List<CultureInfo>();

      // Try to find an English language English
      var cultureInformations = CultureInfo.GetCultures(CultureTypes.AllCultures);
      // First throws if no culture reports en, which stops construction.
      var neutralCultures = cultureInformations.First(c => c.TwoLetterISOLanguageName == "en");
      supportedLanguages.Add(neutralCultures);
      foreach (var cultureInformation in cultureInformations)
      {
        try
        {
          foreach (var resourceManager in _translationManager.ResourceManagers)
          {
            // With createIfNotExists true and tryParents false, only a set for that exact culture
            // counts, and a culture with no resources of its own gives null.
            var resourceSet = resourceManager.GetResourceSet(cultureInformation, true, false);

            // The invariant culture, whose two-letter name is iv, is skipped, and the break stops
            // checking further managers once this culture is added.
            if (resourceSet != null && cultureInformation.TwoLetterISOLanguageName != "iv" && !supportedLanguages.Contains(cultureInformation))
            {
              supportedLanguages.Add(cultureInformation);
              break;
            }
          }
        }
        catch (CultureNotFoundException exception)
        {
          // A culture that fails to load is logged and skipped, and the loop carries on with the
          // next one.
          this.Log(LogSeverity.Error, "Error: {0} - {1} is not available.", exception.Message, cultureInformation.TwoLetterISOLanguageName);
        }
      }

      _availableLanguages = supportedLanguages;
    }
    #endregion
  }
}
