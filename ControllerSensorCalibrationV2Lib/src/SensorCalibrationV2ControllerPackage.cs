/*
 * Registers SensorCalibrationV2CommandFactory with SimpleInjector as the
 * ICommandFactory<SensorCalibrationV2CommandFactory> implementation that the controller
 * constructor receives, using the container's default lifestyle.
 */
using SimpleInjector;
using SimpleInjector.Packaging;
using Common.Configurator;

namespace Controller.SensorCalibrationV2Lib
{
    public class SensorCalibrationV2ControllerPackage : IPackage
    {
        public void RegisterServices(Container container)
        {
            container.Register<ICommandFactory<SensorCalibrationV2CommandFactory>, SensorCalibrationV2CommandFactory>();         
        }
    }
}
