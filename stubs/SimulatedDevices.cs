// Stand-in for the host's device configurator: two simulated devices, handles 1 and 2, with their
// sensor calibration and lighting effects settings kept in memory.
using System;
using System.Collections.Generic;
using Common.Configurator;
using Common.SensorCalibrationLib;
using Contract.Common;
using Contract.LightingEffectsLib;
using Contract.SensorCalibrationLib;

namespace Stubs
{
    public class SimulatedDevices : BaseConfigurator, ISensorfCalibrationV2Resolver, IFeatureResolver<EnableChromaEffects>
    {
        private readonly Dictionary<Device, SensorCalibrationV2> _calibrations = new Dictionary<Device, SensorCalibrationV2>();
        private readonly Dictionary<Device, EnableChromaEffects> _effects = new Dictionary<Device, EnableChromaEffects>();

        public SimulatedDevices()
        {
            for (long handle = 1; handle <= 2; handle++)
            {
                Device device = new Device { Handle = handle };
                _calibrations[device] = new SensorCalibrationV2 { Device = device, StandardAdjustment = new StandardAdjustment(), ProAdjustment = new ProAdjustment() };
                _effects[device] = new EnableChromaEffects { Device = device };
            }
        }

        public override IEnumerable<Device> SpecificDevice => _calibrations.Keys;

        public override bool HasFeature(string id)
        {
            return id == SensorCalibrationV2._id;
        }

        public SensorCalibrationV2 Get(Device device)
        {
            return _calibrations.GetValueOrDefault(device);
        }

        public IEnumerable<SensorCalibrationV2> GetAll()
        {
            return _calibrations.Values;
        }

        public bool Put(SensorCalibrationV2 feature)
        {
            return Replace(_calibrations, feature);
        }

        public bool SetAdjustmentMode(Device device, AdjustmentMode adjustmentMode)
        {
            return Change(device, calibration => calibration.AdjustmentMode = adjustmentMode);
        }

        public bool SetStandardAdjustment(Device device, StandardAdjustment standardAdjustment)
        {
            return Change(device, calibration => calibration.StandardAdjustment = standardAdjustment);
        }

        public bool SetProAdjustment(Device device, ProAdjustment proAdjustment)
        {
            return Change(device, calibration => calibration.ProAdjustment = proAdjustment);
        }

        EnableChromaEffects IFeatureResolver<EnableChromaEffects>.Get(Device device)
        {
            return _effects.GetValueOrDefault(device);
        }

        IEnumerable<EnableChromaEffects> IFeatureResolver<EnableChromaEffects>.GetAll()
        {
            return _effects.Values;
        }

        bool IFeatureResolver<EnableChromaEffects>.Put(EnableChromaEffects feature)
        {
            return Replace(_effects, feature);
        }

        private bool Change(Device device, Action<SensorCalibrationV2> change)
        {
            if (!_calibrations.TryGetValue(device, out SensorCalibrationV2 calibration))
                return false;
            change(calibration);
            return true;
        }

        private static bool Replace<TFeature>(Dictionary<Device, TFeature> features, TFeature feature) where TFeature : IFeature
        {
            if (!features.ContainsKey(feature.Device))
                return false;
            features[feature.Device] = feature;
            return true;
        }
    }
}
