#region Using Directives

using System;

using Android.App;
using Android.Views;
using Android.Widget;

using Norlebex.MobileApps.Core.Presentation.Localization;

#endregion

namespace Norlebex.MobileApps.UserInterface.Extensions
  {
  /// <summary>
  /// This class adds 'translate view' methods to int, allowing translation of layouts. When given the Id of
  /// the element in the view where the translation should take place, either:
  /// the name of the translation key and the type of UI element to be translated,
  /// or:
  /// the name of the translation key, the type of UI element to be translated, and the two translation keys
  /// for the On and Off texts of a Switch.
  ///
  /// The case of a UI element is:
  /// view.TranslateViewText{TextView}(Resource.Id.ElementId, translationManager, "TranslationKey");
  /// or:
  /// activity.TranslateViewText{Switch}(Resource.Id.ElementId, translationManager, Translations.Key);
  /// or:
  /// fragment.TranslateViewText{Switch}(Resource.Id.ElementId, translationManager, "TranslationKey");
  /// or
  /// view.TranslateViewText{Switch}(Resource.Id.ElementId, translationManager, "TranslationKey", Translations.KeyForTextOn, Translations.KeyForTextOff);
  /// </summary>
  public static class IntExtensions
    {
    #region TranslateViewText for an Activity, Fragment and View

    /// <summary>
    ///   Find the element with the given resource Id and either:
    ///   - give it a translation for its Text,
    ///   or:
    ///   - give it a translation for its Text,
    ///   and then:
    ///   - give it translations of its On Off labels.
    /// </summary>
    /// <typeparam name="TView" />
    /// <param name="resourceId">Resource Id of the element we want to translate</param>
    /// <param name="activity">Activity containing the element</param>
    /// <param name="translationManager">Translation manager used to give the UI element its translation</param>
    /// <param name="translationKey">Translation key of the text of the element</param>
    /// <param name="textOnTranslationKey">Translation key of the On text of the element if the element is a Switch</param>
    /// <param name="textOffTranslationKey">translation key of the Off text of the element if the element is a Switch</param>
    public static void TranslateViewText<TView>(this int resourceId, Activity activity, ITranslationManager translationManager, string translationKey,
                                                string textOnTranslationKey = null, string textOffTranslationKey = null)
      where TView : TextView
      {
      // The view is looked up as TView; a null result from the lookup reaches the setters, which
      // dereference it when a key is given.
      var viewForActivity = resourceId.GetViewForActivity<TView>(activity);
      resourceId.SetTranslatedTextForView(viewForActivity, translationManager, translationKey);
      resourceId.SetTranslatedTextOnOffLabelsForView(viewForActivity, translationManager, textOnTranslationKey, textOffTranslationKey);
      }

    /// <summary>
    ///   Find the element with the given resource Id and either:
    ///   - give it a translation for its Text,
    ///   or:
    ///   - give it a translation for its Text,
    ///   and then:
    ///   - give it translations of its On Off labels.
    /// </summary>
    /// <typeparam name="TView" />
    /// <param name="resourceId">Resource id of the element we want to translate</param>
    /// <param name="fragment">fragment containing the element</param>
    /// <param name="translationManager">Translation manager used to give the UI element its translation</param>
    /// <param name="translationKey">Translation key of the text of the element</param>
    /// <param name="textOnTranslationKey">Translation key of the On text of the element if the element is a Switch</param>
    /// <param name="textOffTranslationKey">translation key of the Off text of the element if the element is a Switch</param>
    public static void TranslateViewText<TView>(this int resourceId, Fragment fragment, ITranslationManager translationManager, string translationKey,
                                                string textOnTranslationKey = null, string textOffTranslationKey = null) where TView : TextView
      {
      // Reads fragment.View, so this can only be used once the fragment has created its view.
      var viewForFragment = resourceId.GetViewForFragment<TView>(fragment);
      resourceId.SetTranslatedTextForView(viewForFragment, translationManager, translationKey);
      resourceId.SetTranslatedTextOnOffLabelsForView(viewForFragment, translationManager, textOnTranslationKey, textOffTranslationKey);
      }

    /// <summary>
    ///   Find the element with the given resource Id and either:
    ///   - give it a translation for its Text,
    ///   or:
    ///   - give it a translation for its Text,
    ///   and then:
    ///   - give it translations of its On Off labels.
    /// </summary>
    /// <typeparam name="TView" />
    /// <param name="resourceId">Resource id of the element we want to translate</param>
    /// <param name="view">View containing the element</param>
    /// <param name="translationManager">Translation manager used to give the UI element its translation</param>
    /// <param name="translationKey">Translation key of the text of the element</param>
    /// <param name="textOnTranslationKey">Translation key of the On text of the element if the element is a Switch</param>
    /// <param name="textOffTranslationKey">translation key of the Off text of the element if the element is a Switch</param>
    public static void TranslateViewText<TView>(this int resourceId, View view, ITranslationManager translationManager, string translationKey,
                                                string textOnTranslationKey = null, string textOffTranslationKey = null) where TView : TextView
      {
      var viewForView = resourceId.GetViewForView<TView>(view);
      resourceId.SetTranslatedTextForView(viewForView, translationManager, translationKey);
      resourceId.SetTranslatedTextOnOffLabelsForView(viewForView, translationManager, textOnTranslationKey, textOffTranslationKey);
      }

    /// <summary>
    ///   Give a text a translation using its translation key
    /// </summary>
    /// <param name="resourceId">Resource id of the TextView</param>
    /// <param name="view">Control that contains the TextView</param>
    /// <param name="translationManager">Translation manager used to give the UI element its translation</param>
    /// <param name="translationKey">Translation key used to translate the text of the element</param>
    private static void SetTranslatedTextForView(this int resourceId, TextView view, ITranslationManager translationManager, string translationKey)
      {
      // A null or empty key leaves the current text untouched rather than clearing it.
      if (!String.IsNullOrEmpty(translationKey))
        {
        var translatedText = translationManager.Translate(translationKey);
        view.Text = translatedText;
        }
      }

    /// <summary>
    ///   Give a switch its On and Off labels translations using the translation keys given
    /// </summary>
    /// <param name="resourceId">Resource id of the Switch</param>
    /// <param name="view">Control that contains the Switch</param>
    /// <param name="translationManager">Translation manager used to give the UI element its translation</param>
    /// <param name="textOnTranslationKey">Translation key used to translate the text to-be-on-when-the-button-is-active</param>
    /// <param name="textOffTranslationKey">Translation key used to translate the text to-be-on-when-the-button-is-not-active</param>
    private static void SetTranslatedTextOnOffLabelsForView(this int resourceId, TextView view, ITranslationManager translationManager, string textOnTranslationKey, string textOffTranslationKey)
      {
      // The labels change only on a Switch and only when both keys are non-empty; one key alone
      // changes nothing, so On and Off always come from the same call.
      if (!String.IsNullOrEmpty(textOnTranslationKey) || !String.IsNullOrEmpty(textOffTranslationKey))
        {
        var switchButton = view as Switch;
        if (switchButton != null)
          {
          if (!String.IsNullOrEmpty(textOnTranslationKey) && !String.IsNullOrEmpty(textOffTranslationKey))
            {
            switchButton.TextOn = translationManager.Translate(textOnTranslationKey);
            switchButton.TextOff = translationManager.Translate(textOffTranslationKey);
            }
          }
        }
      }
    #endregion
    #region GetViewXXXX

    /// <summary>
    ///   Obtain a view in an Activity by using its resource ID
    /// </summary>
    /// <typeparam name="TView" />
    /// <param name="resourceId">Resource ID of the View to find</param>
    /// <param name="activity">Activity containing the target View</param>
    /// <returns>The View to find</returns>
    private static TView GetViewForActivity<TView>(this int resourceId, Activity activity) where TView : View
      {
      return activity.FindViewById<TView>(resourceId);
      }

    /// <summary>
    ///   Obtain a view in an Fragment by using its resource ID
    /// </summary>
    /// <typeparam name="TView" />
    /// <param name="resourceId">Resource ID of the View to find</param>
    /// <param name="fragment">Fragment containing the target View</param>
    /// <returns>The View to find</returns>
    private static TView GetViewForFragment<TView>(this int resourceId, Fragment fragment) where TView : View
      {
      return fragment.View.FindViewById<TView>(resourceId);
      }

    /// <summary>
    ///   Obtain a view in a View by using its resource ID
    /// </summary>
    /// <typeparam name="TView" />
    /// <param name="resourceId">Resource ID of the View to find</param>
    /// <param name="view">View containing the target View</param>
    /// <returns>The View found</returns>
    private static TView GetViewForView<TView>(this int resourceId, View view) where TView : View
      {
      return view.FindViewById<TView>(resourceId);
      }
    #endregion
    }
  }
