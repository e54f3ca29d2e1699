using System;
using Common.Configurator;
using Common.Internal;
using Contract.Common;
using Contract.SensorCalibrationLib;
using Controller.SensorCalibrationV2Lib.Commands;

namespace Controller.SensorCalibrationV2Lib
{
    /// <summary>
    /// Factory for the sensor calibration V2 commands; only get by device, put by feature and the
    /// three adjustment setters are supported.
    /// </summary>
    public class SensorCalibrationV2CommandFactory : ICommandFactory<SensorCalibrationV2CommandFactory>
    {
        private readonly ITextLogger _logger;

        public SensorCalibrationV2CommandFactory(ITextLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Listing all features is not supported for this feature; callers get
        /// NotSupportedException.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetAllCommand<TFeature, TResult>() where TFeature : IFeature
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The parameter is cast with "as", so a non-Device argument reaches the command as a null
        /// device; a mismatched TFeature or TResult makes this return null instead of throwing.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            return new GetActiveSensorCalibrationV2Command(_logger, parameter as Device) as IConfiguratorCommand<TFeature, TResult>;       
        }

        /// <summary>
        /// Posting a whole feature is not supported; the adjustment endpoints use the dedicated
        /// setters below instead.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> PostCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// A parameter that is not a SensorCalibrationV2 becomes a null item, and a mismatched
        /// generic pair returns null.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> PutCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            return new PutActiveSensorCalibrationV2Command(_logger, parameter as SensorCalibrationV2) as IConfiguratorCommand<TFeature, TResult>; 
        }

        /// <summary>
        /// Deleting calibration data is not supported.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> DeleteCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Creates IConfiguratorCommand instance for setting the calibration adjustment mode.
        /// </summary>
        /// <typeparam name="TFeature">Type of the feature.</typeparam>
        /// <typeparam name="TResult">Type of the result.</typeparam>
        /// <param name="device">Specific device instance.</param>
        /// <param name="adjustmentMode">Determine what calibration data is supposed to be selected.</param>
        /// <returns>SetCalibrationV2ModeCommand instance that implements IConfiguratorCommand interface.</returns>
        public IConfiguratorCommand<TFeature, TResult> SetCalibrationV2ModeCommand<TFeature, TResult>(Device device, AdjustmentMode adjustmentMode)
            where TFeature : IFeature
        {
            // Returns null when TFeature and TResult do not match SensorCalibrationV2 and
            // AdjustmentMode, which the controller reports as a failed creation.
            return new SetCalibrationV2ModeCommand(_logger, device, adjustmentMode) as IConfiguratorCommand<TFeature, TResult>; 
        }

        /// <summary>
        /// Creates IConfiguratorCommand instance for setting active and inactive calibration data to universal tracking.
        /// </summary>
        /// <typeparam name="TFeature">Type of the feature.</typeparam>
        /// <typeparam name="TResult">Type of the result.</typeparam>
        /// <param name="device">Specific device instance.</param>
        /// <param name="standardAdjustment">A class representing the adjustment values for standard tracking.</param>
        /// <returns>SetUniversalTrackingCommand instance that implements IConfiguratorCommand interface.</returns>
        public IConfiguratorCommand<TFeature, TResult> SetUniversalTrackingCommand<TFeature, TResult>(Device device, StandardAdjustment standardAdjustment) 
            where TFeature : IFeature
        {
            // Returns null unless the generic pair is SensorCalibrationV2 and StandardAdjustment.
            return new SetUniversalTrackingCommand(_logger, device, standardAdjustment) as IConfiguratorCommand<TFeature, TResult>;   
        }

        /// <summary>
        /// Creates IConfiguratorCommand instance for setting active and inactive calibration data to advanced tracking.
        /// </summary>
        /// <typeparam name="TFeature">Type of the feature.</typeparam>
        /// <typeparam name="TResult">Type of the result.</typeparam>
        /// <param name="device">Specific device instance.</param>
        /// <param name="proAdjustment">A class representing the serie of pro adjustment values.</param>
        /// <returns>SetAdvancedTrackingCommand instance that implements IConfiguratorCommand interface.</returns>
        public IConfiguratorCommand<TFeature, TResult> SetAdvancedTrackingCommand<TFeature, TResult>(Device device, ProAdjustment proAdjustment) 
            where TFeature : IFeature
        {
            // Returns null unless the generic pair is SensorCalibrationV2 and ProAdjustment.
            return new SetAdvancedTrackingCommand(_logger, device, proAdjustment) as IConfiguratorCommand<TFeature, TResult>;   
        }
    }
}
