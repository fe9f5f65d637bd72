/*
 * Declares a feature whose current Value comes with a Range of values to choose from. T is limited
 * to value types, so enums qualify.
 */
using System.Collections.Generic;


namespace Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures
{
    public interface IHiEnumFeature<out T> : IHiFeature where T : struct
    {
        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        T Value { get; }


        IEnumerable<T> Range { get; }
        #endregion
    }
}
