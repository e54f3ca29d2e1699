/*
 * Exposes a Web API controller that relays client commands for Philips Hue bridge setup and
 * lighting to injected detection, manager, storage and Chroma lighting services. Each action logs
 * the request, checks that the service it needs is present, calls it, and wraps the returned bool
 * or Bridge in a 200 response. A NullReferenceException becomes a 500 whose body holds the
 * exception text, and any other exception becomes a 500 with no body. Discover and pair first look
 * for a stored bridge and the Synapse lighting setting before they act. The bridge-lighting flag
 * set through one action is read back by GetBridge through the shared manager.
 */
using System;
using System.Web.Http;
using Common.Internal;
using Common.PhilipsHue;
using Contract.PhilipsHue;
using System.Net;
using Common.ChromaSDKLib;

namespace Controller.PhilipsHue
{
    /// <summary>
    /// Apart from DeleteAll, the actions carry no HTTP verb attribute, so under Web API convention
    /// their verb comes from the Put or Get prefix of the method name, and ActionName sets the
    /// route segment.
    /// </summary>
    public class PhilipsHueController : ApiController
    {
        /// <summary>
        /// Each service below is used only through calls made in these actions; the controller
        /// keeps no state of its own between requests.
        /// </summary>
        private readonly ITextLogger _logger;
        private readonly IPhilipsHueManager _manager;
        private readonly IPhilipsHueDeviceDetection _philipsDeviceDetection;
        private readonly IPhilipsHueStorage _philipsHueStorage;
        private readonly IChromaLightingManager _chromaLightingManager;
        /// <summary>
        /// References are stored without validation, so a missing service only fails the actions
        /// that need it, at request time, and not when the controller is built.
        /// </summary>
        public PhilipsHueController(ITextLogger logger, IPhilipsHueManager manager, IPhilipsHueDeviceDetection philipsDeviceDetection, IPhilipsHueStorage philispHueStorage, IChromaLightingManager chromaLightingManager)
        {
            _logger = logger;
            _manager = manager;
            _philipsDeviceDetection = philipsDeviceDetection;
            _philipsHueStorage = philispHueStorage;
            _chromaLightingManager = chromaLightingManager;
        }

        /// <summary>
        /// Returns whatever bool the detection service's Start reports, so a false start still
        /// comes back as a 200 carrying false.
        /// </summary>
        [ActionName("putstart")]
        public IHttpActionResult PutStart()
        {
            _logger.Info("PutStart: Received start command from client.");
            // Stays false only when an exception leaves the method early, and those paths return
            // an error result instead, so it is never sent while still holding this default.
            bool retVal = false;
            try
            {
                if (_philipsDeviceDetection != null)
                {
                    retVal = _philipsDeviceDetection.Start();
                }
                else
                {
                    // Thrown so the first catch below turns a missing service into a 500 with a
                    // readable message.
                    throw new NullReferenceException("PutStart: _philipsDeviceDetection instance is null.");
                }
            }
            catch (NullReferenceException exception)
            {
                _logger.Error($"{exception}");
                // The body is the full ToString of the exception, so it includes the stack trace
                // as well as the message.
                return Content(HttpStatusCode.InternalServerError, exception.ToString());
            }
            catch (Exception exception)
            {
                _logger.Error($"{exception}");
                // Other failures give a bare 500; their details appear only in the log.
                return InternalServerError();
            }
            return Ok(retVal);
        }

        /// <summary>
        /// Mirrors PutStart, calling Stop on the detection service and returning its bool.
        /// </summary>
        [ActionName("putstop")]
        public IHttpActionResult PutStop()
        {
            _logger.Info("PutStop: Received stop command from client.");
            bool retVal = false;
            try
            {
                if (_philipsDeviceDetection != null)
                {
                    retVal = _philipsDeviceDetection.Stop();
                }
                else
                {
                    throw new NullReferenceException("PutStop: _philipsDeviceDetection instance is null.");
                }
            }
            catch (NullReferenceException exception)
            {
                _logger.Error($"{exception}");
                return Content(HttpStatusCode.InternalServerError, exception.ToString());
            }
            catch (Exception exception)
            {
                _logger.Error($"{exception}");
                return InternalServerError();
            }
            return Ok(retVal);
        }

        /// <summary>
        /// Three cases: with no stored bridge it starts discovery; with a stored bridge but Synapse
        /// lighting off it reports SYNAPSE_DISABLED and skips discovery; otherwise it discovers
        /// again.
        /// </summary>
        [ActionName("putdiscover")]
        public IHttpActionResult PutDiscover()
        {
            _logger.Info("PutDiscover: Received discover command from client.");
            bool retVal = false;
            // Filled only as the ref target of GetBridge; its contents are never read here,
            // because only the bool result picks the branch.
            Bridge foundBridge = new Bridge();
            try
            {
                if (_philipsDeviceDetection != null)
                {
                    if (_chromaLightingManager != null)
                    {
                        // check if we have previously discovered a bridge
                        if (!_philipsDeviceDetection.GetBridge(ref foundBridge))
                        {
                            retVal = _philipsDeviceDetection.DiscoverBridges();
                        }
                        else if (!_chromaLightingManager.IsSynapseLightingEnabled())
                        {
                            // The outcome is reported through the status change rather than
                            // through the return value.
                            _philipsDeviceDetection.StatusChangedSR(PhilipsHueStatus.SYNAPSE_DISABLED);
                            // True here means the command was handled by reporting the disabled
                            // status, not that discovery took place.
                            retVal = true;
                        }
                        else
                        {
                            retVal = _philipsDeviceDetection.DiscoverBridges();
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("PutDiscover: _chromaLightingManager instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("PutDiscover: _philipsDeviceDetection instance is null.");
                }
            }
            catch (NullReferenceException exception)
            {
                _logger.Error($"{exception}");
                return Content(HttpStatusCode.InternalServerError, exception.ToString());
            }
            catch (Exception exception)
            {
                _logger.Error($"{exception}");
                return InternalServerError();
            }
            return Ok(retVal);
        }

        /// <summary>
        /// Same three-way choice as PutDiscover, but pairing is the action, so Synapse lighting
        /// being off only blocks pairing once a bridge is already stored.
        /// </summary>
        [ActionName("putpair")]
        public IHttpActionResult PutPair()
        {
            _logger.Info("PutPair: Received pair command from client.");
            bool retVal = false;
            Bridge foundBridge = new Bridge();
            try
            {
                if (_philipsDeviceDetection != null)
                {
                    if (_chromaLightingManager != null)
                    {
                        // check if we have previously discovered a bridge
                        if (!_philipsDeviceDetection.GetBridge(ref foundBridge))
                        {
                            // With no stored bridge, pairing runs without the Synapse lighting
                            // check.
                            retVal = _philipsDeviceDetection.PairBridge();
                        }
                        else if (!_chromaLightingManager.IsSynapseLightingEnabled())
                        {
                            _philipsDeviceDetection.StatusChangedSR(PhilipsHueStatus.SYNAPSE_DISABLED);
                            retVal = true;
                        }
                        else
                        {
                            retVal = _philipsDeviceDetection.PairBridge();
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("PutPair: _chromaLightingManager instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("PutPair: _philipsDeviceDetection instance is null.");
                }
            }
            catch (NullReferenceException exception)
            {
                _logger.Error($"{exception}");
                return Content(HttpStatusCode.InternalServerError, exception.ToString());
            }
            catch (Exception exception)
            {
                _logger.Error($"{exception}");
                return InternalServerError();
            }
            return Ok(retVal);
        }

        /// <summary>
        /// Unpairs through detection and then removes the Hue module through the manager.
        /// </summary>
        [ActionName("putunpair")]
        public IHttpActionResult PutUnPair()
        {
            _logger.Info("PutUnPair: Received unpair command from client.");
            bool retVal = false;
            try
            {
                if (_philipsDeviceDetection != null)
                {
                    // The returned bool comes only from UnPairBridge, whether or not the module
                    // removal below runs.
                    retVal = _philipsDeviceDetection.UnPairBridge();
                    // The null-conditional skips removal silently when there is no manager; if
                    // UnPairBridge throws, removal is not reached either.
                    _manager?.RemovePhilipsHueModule();
                }
                else
                {
                    throw new NullReferenceException("PutUnPair: _philipsDeviceDetection instance is null.");
                }
            }
            catch (NullReferenceException exception)
            {
                _logger.Error($"{exception}");
                return Content(HttpStatusCode.InternalServerError, exception.ToString());
            }
            catch (Exception exception)
            {
                _logger.Error($"{exception}");
                return InternalServerError();
            }
            return Ok(retVal);
        }

        /// <summary>
        /// Returns the bool from the detection service's Abort unchanged.
        /// </summary>
        [ActionName("putabort")]
        public IHttpActionResult PutAbort()
        {
            _logger.Info("PutAbort: Received abort command from client.");
            bool retVal = false;
            try
            {
                if (_philipsDeviceDetection != null)
                {
                    retVal = _philipsDeviceDetection.Abort();
                }
                else
                {
                    throw new NullReferenceException("PutAbort: _philipsDeviceDetection instance is null.");
                }
            }
            catch (NullReferenceException exception)
            {
                _logger.Error($"{exception}");
                return Content(HttpStatusCode.InternalServerError, exception.ToString());
            }
            catch (Exception exception)
            {
                _logger.Error($"{exception}");
                return InternalServerError();
            }
            return Ok(retVal);
        }

        /// <summary>
        /// Asks the detection service for the bridge status; the bool is returned, and any status
        /// details travel by whatever channel that service uses.
        /// </summary>
        [ActionName("putquerystatus")]
        public IHttpActionResult PutQueryStatus()
        {
            _logger.Info("PutQueryStatus: Received putquerystatus command from client.");
            bool retVal = false;
            try
            {
                if (_philipsDeviceDetection != null)
                {
                    retVal = _philipsDeviceDetection.GetBridgeStatus();
                }
                else
                {
                    throw new NullReferenceException("PutAbort: _philipsDeviceDetection instance is null.");
                }
            }
            catch (NullReferenceException exception)
            {
                _logger.Error($"{exception}");
                return Content(HttpStatusCode.InternalServerError, exception.ToString());
            }
            catch (Exception exception)
            {
                _logger.Error($"{exception}");
                return InternalServerError();
            }
            return Ok(retVal);
        }
        /// <summary>
        /// The ip value is passed to FindBridge as received, with no format check here, so a null
        /// or empty value is forwarded unchanged.
        /// </summary>
        [ActionName("putfindbridge")]
        public IHttpActionResult PutFindBridge(string ip)
        {
            _logger.Info("PutFindBridge: Received findbridge command from client.");
            bool retVal = false;
            try
            {
                if (_philipsDeviceDetection != null)
                {
                    retVal = _philipsDeviceDetection.FindBridge(ip);
                }
                else
                {
                    throw new NullReferenceException("PutFindBridge: _philipsDeviceDetection instance is null.");
                }
            }
            catch (NullReferenceException exception)
            {
                _logger.Error($"{exception}");
                return Content(HttpStatusCode.InternalServerError, exception.ToString());
            }
            catch (Exception exception)
            {
                _logger.Error($"{exception}");
                return InternalServerError();
            }
            return Ok(retVal);
        }
        /// <summary>
        /// Returns the stored bridge as filled in by the detection service, with its lighting flag
        /// taken from the manager's current setting.
        /// </summary>
        [ActionName("getbridge")]
        public IHttpActionResult GetBridge()
        {
            _logger.Info("GetBridge: Received getbridge command from client.");
            Bridge existingBridge = new Bridge();
            try
            {
                if (_philipsDeviceDetection != null)
                {
                    // A false result means no bridge could be returned, and it is turned into an
                    // error instead of sending the empty Bridge.
                    if (!_philipsDeviceDetection.GetBridge(ref existingBridge))
                    {
                        // A plain Exception goes to the second catch, so the client gets a bare
                        // 500 without this message.
                        throw new Exception("Failed to get bridge");
                    }
                    // Overwrites whatever lighting value the stored bridge held, so the response
                    // matches the flag last set through PutIsBridgeLightingEnabled.
                    existingBridge.IsBridgeLightingEnabled = _manager.IsBridgeLightingEnabled;
                }
                else
                {
                    throw new NullReferenceException("GetBridge: _philipsDeviceDetection instance is null.");
                }
            }
            catch (NullReferenceException exception)
            {
                _logger.Error($"{exception}");
                return Content(HttpStatusCode.InternalServerError, exception.ToString());
            }
            catch (Exception exception)
            {
                _logger.Error($"{exception}");
                return InternalServerError();
            }
            return Ok(existingBridge);
        }
        /// <summary>
        /// The group is bound from the request body; if the body is missing it may arrive null and
        /// is passed on as received.
        /// </summary>
        [ActionName("putselectgroup")]
        public IHttpActionResult PutSelectGroup([FromBody]EntertainmentGroup group)
        {
            _logger.Info("PutSelectGroup: Received selectgroup command from client.");
            bool retVal = false;
            try
            {
                if (_philipsDeviceDetection != null)
                {
                    // Connects the manager to the bridge before the group is selected; with no
                    // manager this step is skipped and selection still runs.
                    _manager?.ConnectBridge();
                    // Only this call decides the returned bool; ConnectBridge's outcome does not
                    // affect the response.
                    retVal = _philipsDeviceDetection.SelectGroup(group);
                }
                else
                {
                    throw new NullReferenceException("PutSelectGroup: _philipsDeviceDetection instance is null.");
                }
            }
            catch (NullReferenceException exception)
            {
                _logger.Error($"{exception}");
                return Content(HttpStatusCode.InternalServerError, exception.ToString());
            }
            catch (Exception exception)
            {
                _logger.Error($"{exception}");
                return InternalServerError();
            }
            return Ok(retVal);
        }
        /// <summary>
        /// Stores the client's choice on the shared manager, where GetBridge reads it back.
        /// </summary>
        [ActionName("putisbridgelightingenabled")]
        public IHttpActionResult PutIsBridgeLightingEnabled(bool bridgelighting)
        {
            _logger.Info("PutIsBridgeLightingEnabled: Received putisbridgelightingenabled command from client.");
            try
            {
                if (_manager != null)
                {
                    // This is the only step; success always returns true, since the setter gives
                    // no result.
                    _manager.IsBridgeLightingEnabled = bridgelighting;
                }
                else
                {
                    throw new NullReferenceException("PutIsBridgeLightingEnabled: _manager instance is null.");
                }
            }
            catch (NullReferenceException exception)
            {
                _logger.Error($"{exception}");
                return Content(HttpStatusCode.InternalServerError, exception.ToString());
            }
            catch (Exception exception)
            {
                _logger.Error($"{exception}");
                return InternalServerError();
            }
            return Ok(true);
        }

        /// <summary>
        /// Clears everything held by the Hue storage service through its DeleteAll.
        /// </summary>
        [ActionName("deleteall")]
        [HttpDelete]
        public IHttpActionResult DeleteAll()
        {
            _logger.Info("DeleteAll: Received deleteall command from client.");
            bool retVal = false;
            try
            {
                if (_philipsHueStorage != null)
                {
                    // A false from DeleteAll is returned as a 200 with false, not as an error.
                    retVal = _philipsHueStorage.DeleteAll();
                }
                else
                {
                    // Same pattern as the other actions: a missing storage service becomes a 500
                    // carrying this message.
                    throw new NullReferenceException("DeleteAll: _philispHueStorage instance is null.");
                }
            }
            catch (NullReferenceException exception)
            {
                _logger.Error($"{exception}");
                return Content(HttpStatusCode.InternalServerError, exception.ToString());
            }
            catch (Exception exception)
            {
                _logger.Error($"{exception}");
                return InternalServerError();
            }
            return Ok(retVal);
        }


    }
}
