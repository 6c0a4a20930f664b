/*
 * Wraps one operating-system network interface and scans its IPv4 subnet for hosts that answer.
 * The address range comes from the gateway address combined with the interface's unicast mask.
 * scanNew builds a target list from the gateway, the local address and every final-octet value in
 * the range, runs a UPnP SSDP discovery, then queues one thread-pool work item per target. Each
 * work item probes its address, adds any found host to NetworkHosts under a lock and decrements a
 * shared counter; the item that takes the counter to zero signals the event scanNew waits on.
 * asXmlDocument serializes the interface status and the found hosts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using System.Xml;

namespace Reason.rsUI.Network
{
    /// <summary>
    /// Address properties are read lazily. Once one holds a value it is not read again from the
    /// interface, so a changed interface configuration needs a new instance.
    /// </summary>
    class NetworkInterface
    {
        /// <summary>
        /// The start and end events for the whole interface are raised on the thread that calls
        /// scanNew. The per-host start, end and progress events are raised on thread-pool threads,
        /// often several at once.
        /// </summary>
        internal event NetworkInterfaceScanStartHandler NetworkInterfaceScanStartEvent;
        internal event NetworkInterfaceScanEndHandler NetworkInterfaceScanEndEvent;
        internal event NetworkHostScanProgressHandler NetworkHostScanProgressEvent;
        internal event NetworkHostScanStartHandler NetworkHostScanStartEvent;
        internal event NetworkHostScanEndHandler NetworkHostScanEndEvent;

        /// <summary>
        /// Copied from the wrapped interface's Id in the constructor.
        /// </summary>
        public string NetworkInterfaceID = "";
        /// <summary>
        /// Set to Scanning when scanNew starts, and back to NotScanning at the end or when an
        /// exception is caught.
        /// </summary>
        public ScanningStates ScanningState;
        public System.Net.NetworkInformation.NetworkInterface NetworkInterfaceBase;
        /// <summary>
        /// Worker threads add to this list while holding a lock on the list itself. scanNew never
        /// clears it, so hosts found by earlier scans stay in it.
        /// </summary>
        public List<NetworkHost> NetworkHosts = new List<NetworkHost>();
        /// <summary>
        /// Only CancelScanning sets this and nothing here clears it. It is checked before each
        /// range address is added, before each work item is queued, and at the start of each work
        /// item.
        /// </summary>
        public bool CancelScan;

        /// <summary>
        /// Stays null while the interface reports no gateway, so the lookup runs again on every
        /// read until one is found.
        /// </summary>
        private IPAddress _GatewayIPv4Address;
        /// <summary>
        /// Null means no IPv4 unicast address has been found yet.
        /// </summary>
        private IPAddress _UnicastIPv4Address = null;
        /// <summary>
        /// An empty string means no mask has been found yet, so the lookup repeats on the next
        /// read.
        /// </summary>
        private string _UnicastIPv4AddressMask = String.Empty;
        private IPAddress _LocalIPv4Address;

        /// <summary>
        /// The start and end of the range are cached together after the first calculation and
        /// reused by later scans.
        /// </summary>
        private IPAddress _IPv4RangeStart;
        private IPAddress _IPv4RangeEnd;
        /// <summary>
        /// Keyed by the address's string form, matched against IPAddress.ToString in the workers.
        /// Each scan replaces the whole dictionary before any work item is queued.
        /// </summary>
        internal Dictionary<string, UPnPUtils.UPnPSSDP> HostsUPnPSSDPs = new Dictionary<string, UPnPUtils.UPnPSSDP>();
        /// <summary>
        /// Fixed for one scan. It is the denominator of the progress percentage.
        /// </summary>
        private  int _ScanHostsTotal;
        /// <summary>
        /// Decremented atomically by each work item. Reaching zero means every queued target has
        /// finished.
        /// </summary>
        private int _ScanHostsNotYetCompleted;
        /// <summary>
        /// A new event is created for each scan before queuing, so CancelScanning always signals
        /// the event the current scan waits on.
        /// </summary>
        private ManualResetEvent _ScanDoneEvent = new ManualResetEvent(false);

        public enum ScanningStates
        {
            NotScanning = 0,
            Scanning = 1
        }

        public NetworkInterface(System.Net.NetworkInformation.NetworkInterface NetworkInterfaceBase)
        {
            this.NetworkInterfaceID = NetworkInterfaceBase.Id;
            this.NetworkInterfaceBase = NetworkInterfaceBase;

            this.NetworkHosts = new List<NetworkHost>();
        }

        /// <summary>
        /// Takes the first gateway entry the interface reports, without checking its address
        /// family.
        /// </summary>
        public IPAddress GatewayIPv4Address
        {
            get
            {
                if (_GatewayIPv4Address == null)
                {
                    GatewayIPAddressInformationCollection oGateways = this.NetworkInterfaceBase.GetIPProperties().GatewayAddresses;
                    if (oGateways.Count > 0)
                        _GatewayIPv4Address = (IPAddress)oGateways[0].Address;
                }
                return _GatewayIPv4Address;
            }
        }
        public IPAddress UnicastIPv4Address
        {
            get
            {
                if (_UnicastIPv4Address == null)
                {
                    try
                    {
                        // The loop does not break, so when the interface has several IPv4
                        // addresses the last one listed wins.
                        foreach (UnicastIPAddressInformation oUnicast in this.NetworkInterfaceBase.GetIPProperties().UnicastAddresses)
                        {
                            if (oUnicast.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                _UnicastIPv4Address = oUnicast.Address;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // On failure the error is logged and the getter returns null, or an
                        // address found before the exception was thrown.
                        LogManager.logError("rsUI", "NetworkInterface", "UnicastIPv4Address", "ERROR", ex);
                    }
                }
                return _UnicastIPv4Address;
        }
        }
        /// <summary>
        /// Returns the mask, in dotted string form, that belongs to the entry equal to
        /// UnicastIPv4Address. The lookup returns an empty string when no entry matches.
        /// </summary>
        public string UnicastIPv4AddressMask
        {
            get
            {
                if (_UnicastIPv4AddressMask == String.Empty)
                {
                    try
                    {
                        foreach (UnicastIPAddressInformation oUnicast in this.NetworkInterfaceBase.GetIPProperties().UnicastAddresses)
                        {
                            if (oUnicast.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                if (oUnicast.Address.Equals(this.UnicastIPv4Address))
                                {
                                    _UnicastIPv4AddressMask = oUnicast.IPv4Mask.ToString();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.logError("rsUI", "NetworkInterface", "UnicastIPv4AddressMask", "ERROR", ex);
                    }
                }
                return _UnicastIPv4AddressMask;
            }
        }
        /// <summary>
        /// The address comes from NetUtils, not from this interface's own list, so on a multi-homed
        /// machine it may belong to another interface.
        /// </summary>
        public IPAddress LocalIPv4Address()
        {

            if (_LocalIPv4Address == null)
            {
                _LocalIPv4Address = NetUtils.getLocalIPAddress();
                if (_LocalIPv4Address == null)
                    _LocalIPv4Address = new IPAddress(0L);
            }
            return _LocalIPv4Address;
        }

        /// <summary>
        /// Turns the mask into a prefix length and builds network-order mask bytes. It then ANDs
        /// them with the gateway bytes to get the network address and ORs the inverted mask with
        /// them to get the broadcast address. A missing gateway throws here, and scanNew catches
        /// and logs that exception.
        /// </summary>
        public void calculateIPv4AddressRange(out IPAddress ip4Address, out IPAddress ipv4AddressEnd)
        {
            if (_IPv4RangeStart == null || _IPv4RangeEnd == null)
            {
                int cidr = (int)NetUtils.SubnetToCIDR(this.UnicastIPv4AddressMask);
                // If SubnetToCIDR returns 24, then uint.MaxValue >> 24 is 0x000000FF, and
                // inverting it gives 0xFFFFFF00. C# uses only the low five bits of a shift count
                // on a uint, so a count of 32 shifts by 0 and the result is a mask of 0.
                uint uintMask = ~(uint.MaxValue >> cidr);
                byte[] ipAdressBytes = GatewayIPv4Address.GetAddressBytes();
                byte[] ipDotAddress = BitConverter.GetBytes(uintMask);

                byte[] subnetMaskBytes;
                // BitConverter emits the host's byte order. On little-endian machines 0xFFFFFF00
                // comes out as 0,255,255,255 and is reversed to 255,255,255,0 so that it lines up
                // with GetAddressBytes.
                if (BitConverter.IsLittleEndian)
                    subnetMaskBytes = Enumerable.Reverse(ipDotAddress).ToArray();
                else
                    subnetMaskBytes = ipDotAddress.ToArray();

                byte[] networkAddress = new byte[ipAdressBytes.Length];
                byte[] broadcastAddress = new byte[ipAdressBytes.Length];

                for (int i = 0; i < ipAdressBytes.Length; i++)
                {
                    networkAddress[i] = (byte)(ipAdressBytes[i] & subnetMaskBytes[i]);
                    broadcastAddress[i] = (byte)(ipAdressBytes[i] | ~subnetMaskBytes[i]);
                }

                ip4Address = new IPAddress(networkAddress);
                _IPv4RangeStart = ip4Address;
                ipv4AddressEnd = new IPAddress(broadcastAddress);
                _IPv4RangeEnd = ipv4AddressEnd;
                return;
            }

            // Later calls return the cached pair and skip the mask and gateway lookups.
            ip4Address = _IPv4RangeStart;
            ipv4AddressEnd = _IPv4RangeEnd;
        }

        /// <summary>
        /// Blocks the caller until every work item has finished, the scan is cancelled, or the wait
        /// times out. It returns the shared NetworkHosts list itself, not a copy.
        /// </summary>
        internal List<NetworkHost> scanNew()
        {
            try
            {
                this.ScanningState = ScanningStates.Scanning;
                if (this.NetworkInterfaceScanStartEvent != null)
                {
                    this.NetworkInterfaceScanStartEvent();
                }

                IPAddress ip4Address = null;
                IPAddress ipv4AddressEnd = null;

                this.calculateIPv4AddressRange(out ip4Address, out ipv4AddressEnd);
                byte[] rangeStartBytes = ip4Address.GetAddressBytes();
                byte[] rangeEndBytes = ipv4AddressEnd.GetAddressBytes();

                List<string> ipv4StringsForScan= new List<string>();

                if (this.GatewayIPv4Address != null && this.GatewayIPv4Address.Address != 0)
                    ipv4StringsForScan.Add(this.GatewayIPv4Address.ToString());
                if (this.LocalIPv4Address() != null && this.LocalIPv4Address().Address != 0 && !(ipv4StringsForScan.Contains(this.LocalIPv4Address().ToString())))
                    ipv4StringsForScan.Add(this.LocalIPv4Address().ToString());

                bool scanCancelled = false;
                for (int i = rangeStartBytes[3]; i <= rangeEndBytes[3]; i++)
                {
                    if (this.CancelScan)
                    {
                        scanCancelled = true;
                        break;
                    }
                    // Built in the same dotted form that IPAddress.ToString produces, so the
                    // Contains test removes duplicates of the gateway and local entries.
                    string ipv4String = rangeStartBytes[0] + "." + rangeStartBytes[1] + "." + rangeStartBytes[2] + "." + i.ToString();
                    if (!(ipv4StringsForScan.Contains(ipv4String)))
                        ipv4StringsForScan.Add(ipv4String);
                }

                if (!scanCancelled)
                {
                    // Runs before any work item is queued, so every worker can look up its SSDP
                    // entry in the finished dictionary. The call blocks until discovery returns.
                    this.HostsUPnPSSDPs = UPnPUtils.discoverUPnPSSDPs(this.LocalIPv4Address(), 5000);

                    // Both counters and the event are set before the first work item is queued,
                    // because a work item can finish and decrement the counter before this loop
                    // ends.
                    this._ScanHostsTotal = ipv4StringsForScan.Count<string>();
                    this._ScanHostsNotYetCompleted = this._ScanHostsTotal;
                    this._ScanDoneEvent = new ManualResetEvent(false);

                    foreach (string oIPv4 in ipv4StringsForScan)
                    {
                        if (this.CancelScan)
                        {
                            scanCancelled = true;
                            break;
                        }
                        // The address travels as a TaskScanIPAddress because WaitCallback takes a
                        // single object argument.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(verifyNetworkHostWorkItemDelegate), new TaskScanIPAddress(IPAddress.Parse(oIPv4)));
                    }

                    // 5 * 60000 is 300000, which WaitOne treats as milliseconds, so the wait lasts
                    // at most five minutes. If the wait times out, work items may still be running
                    // and adding hosts after scanNew returns.
                    if (!scanCancelled)
                        this._ScanDoneEvent.WaitOne(5 * 60000 );
                }

                this.ScanningState = ScanningStates.NotScanning;
                // This end event is raised after the wait or a cancellation. It is not raised when
                // an exception reaches the catch block below.
                if (this.NetworkInterfaceScanEndEvent != null)
                {
                    this.NetworkInterfaceScanEndEvent();
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "NetworkInterface", "scanNew", "ERROR", ex);
                this.ScanningState = ScanningStates.NotScanning;
            }
            return this.NetworkHosts;
        }

        /// <summary>
        /// Setting the flag stops queuing and probing. Signalling the event releases a scanNew
        /// blocked in WaitOne straight away. Work items already queued still run their finally
        /// block and still raise their end and progress events.
        /// </summary>
        public void CancelScanning()
        {
            try
            {
                this.CancelScan = true;
                this._ScanDoneEvent.Set();
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "NetworkInterface", "CancelScanning", "ERROR", ex);
            }
        }

        /// <summary>
        /// Carries one target address into a thread-pool work item.
        /// </summary>
        private class TaskScanIPAddress
        {
            public IPAddress IPAddress;
            public TaskScanIPAddress(IPAddress ipAddress)
            {
                this.IPAddress = ipAddress;
            }
        }
        /// <summary>
        /// The WaitCallback entry point. It unwraps the state object and forwards to the IPAddress
        /// overload.
        /// </summary>
        private void verifyNetworkHostWorkItemDelegate(object scanIPAddress)
        {
            this.verifyNetworkHostWorkItemDelegate(((TaskScanIPAddress)scanIPAddress).IPAddress);
        }

        /// <summary>
        /// Probes one address with ARP first and falls back to ping. If either answers, it builds a
        /// NetworkHost with the MAC bytes from the ARP call, marks whether the host is the local
        /// machine or the gateway, attaches any SSDP entry, and queries SNMP before adding the
        /// host.
        /// </summary>
        private void verifyNetworkHostWorkItemDelegate(IPAddress ipAddress)
        {
            try
            {
                NetworkHost oNetworkHost = null;
                if (!this.CancelScan)
                {
                    if (this.NetworkHostScanStartEvent != null)
                    {
                        this.NetworkHostScanStartEvent(ipAddress);
                    }
                    byte[] bMacAddress;
                    // bMacAddress is passed to NetworkHost even when only the ping succeeded, so
                    // it holds whatever the failed ARP call left in it.
                    bool verified = NetUtils.sendARP(ipAddress, out bMacAddress);
                    if (!verified)
                        verified = NetUtils.ping(ipAddress);
                    if (verified)
                    {
                        oNetworkHost = new NetworkHost(ipAddress, bMacAddress);
                        if (oNetworkHost != null)
                        {
                            if (oNetworkHost.IPAddress.Equals(this.LocalIPv4Address()))
                                oNetworkHost.IsLocalHost = true;
                            if (oNetworkHost.IPAddress.Equals(this.GatewayIPv4Address))
                                oNetworkHost.IsGatewayHost = true;

                            // Matched by string key, the same form used when the dictionary was
                            // built.
                            if (this.HostsUPnPSSDPs != null && this.HostsUPnPSSDPs.ContainsKey(ipAddress.ToString()))
                                    oNetworkHost.UPnPSSDP = this.HostsUPnPSSDPs[ipAddress.ToString()];

                            // Called on the worker thread before the host is added, so a slow SNMP
                            // reply delays both this host's entry and the scan's completion.
                            oNetworkHost.updateInfoFromSNMP();
                            // Many workers add at the same time, and List<T> is not thread-safe
                            // for concurrent writes.
                            lock (NetworkHosts)
                            {
                                NetworkHosts.Add(oNetworkHost);
                            }
                        }
                    }
                }
                
                // Raised for every target that reaches this point. The host argument is null when
                // the scan was cancelled or neither probe answered.
                if (this.NetworkHostScanEndEvent != null)
                {
                    this.NetworkHostScanEndEvent(ipAddress, oNetworkHost);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "NetworkInterface", "verifyNetworkHostWorkItemDelegate", "ERROR", ex);
            }
            finally
            {
                // Runs even after an exception, so the counter still reaches zero and the waiting
                // scanNew is released. Example: with 10 targets and 7 remaining, progress is (10 -
                // 7) / 10 * 100 = 30.
                if (Interlocked.Decrement(ref this._ScanHostsNotYetCompleted) == 0)
                    this._ScanDoneEvent.Set();
                if (this.NetworkHostScanProgressEvent != null)
                    this.NetworkHostScanProgressEvent((int)Math.Round((double)((double)(this._ScanHostsTotal - this._ScanHostsNotYetCompleted) / this._ScanHostsTotal) * 100, 0));
            }
        }

        internal delegate void NetworkInterfaceScanStartHandler();
        internal delegate void NetworkInterfaceScanEndHandler();
        internal delegate void NetworkHostScanProgressHandler(int progress);
        internal delegate void NetworkHostScanStartHandler(IPAddress IPAddress);
        internal delegate void NetworkHostScanEndHandler(IPAddress IPAddress, NetworkHost oNetworkHost);

        /// <summary>
        /// Keeps interfaces that are Up and are neither loopback nor tunnel. Each call creates new
        /// wrappers, so their cached addresses start empty. On an exception it returns whatever was
        /// collected before the failure.
        /// </summary>
        internal static List<NetworkInterface> getNetworkInterfaces()
        {
            List<NetworkInterface> oReturn = new List<NetworkInterface>();
            try
            {
                foreach (System.Net.NetworkInformation.NetworkInterface oNI in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (oNI.OperationalStatus == OperationalStatus.Up)
                    {
                        if (oNI.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                        {
                            if(oNI.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                            {
                                NetworkInterface oNetworkInterface = new NetworkInterface(oNI);
                                if (oReturn != null)
                                    oReturn.Add(oNetworkInterface);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "NetworkInterface", "getNetworkInterfaces", "ERROR", ex);
            }
            return oReturn;
        }

        /// <summary>
        /// A single usable interface is returned without further checks. With several, the first
        /// one that has a non-zero gateway and whose unicast address equals NetUtils' local address
        /// is returned. The result is null when none matches or nothing is found.
        /// </summary>
        internal static NetworkInterface getPrimaryNetworkInterface()
        {
            NetworkInterface oPrimary = null;
            try
            {
                IPAddress ipLocal = NetUtils.getLocalIPAddress();
                List<NetworkInterface> oInterfaces = NetworkInterface.getNetworkInterfaces();
                if (oInterfaces != null)
                {
                    if (oInterfaces.Count > 0)
                    {
                        if (oInterfaces.Count == 1)
                        {
                            oPrimary = oInterfaces.First();
                        }
                        else
                        {
                            foreach (NetworkInterface oNI in oInterfaces)
                            {
                                if (oNI.GatewayIPv4Address != null && oNI.GatewayIPv4Address.Address != 0)
                                {
                                    if (ipLocal != null)
                                    {
                                        if (oNI.UnicastIPv4Address != null)
                                        {
                                            if (oNI.UnicastIPv4Address.Equals(ipLocal))
                                            {
                                                oPrimary = oNI;
                                                break;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "NetworkInterface", "getPrimaryNetworkInterface", "ERROR", ex);
            }
            return oPrimary;
        }
        /// <summary>
        /// Builds a NetworkInterface root with a Status child and, when hosts exist, a Devices
        /// child that holds one Device element per host. ToString on a null property throws; the
        /// exception is logged and the partly built document is returned.
        /// </summary>
        internal System.Xml.XmlDocument asXmlDocument()
        {
            XmlNode oMainNode;
            XmlNode oXmlNode;
            XmlAttribute oXmlAttribute;

            System.Xml.XmlDocument oReturn = new System.Xml.XmlDocument();
            
            try
            {
                // LoadXml creates the root element that DocumentElement refers to below.
                oReturn.LoadXml("<NetworkInterface></NetworkInterface>");
                XmlNode oMain = oReturn.CreateElement("Status");

                oXmlNode = oReturn.CreateElement("GatewayIPv4");
                oXmlNode.InnerText = this.GatewayIPv4Address.ToString();
                oMain.AppendChild(oXmlNode);

                oXmlNode = oReturn.CreateElement("UnicastIPv4");
                oXmlNode.InnerText = this.UnicastIPv4Address.ToString();
                oMain.AppendChild(oXmlNode);

                oXmlNode = oReturn.CreateElement("Name");
                oXmlNode.InnerText = this.NetworkInterfaceBase.Name.ToString();
                oMain.AppendChild(oXmlNode);

                oXmlNode = oReturn.CreateElement("Description");
                oXmlNode.InnerText = this.NetworkInterfaceBase.Description.ToString();
                oMain.AppendChild(oXmlNode);

                oXmlNode = oReturn.CreateElement("Type");
                oXmlNode.InnerText = this.NetworkInterfaceBase.NetworkInterfaceType.ToString();
                oMain.AppendChild(oXmlNode);

                oXmlNode = oReturn.CreateElement("Speed");
                oXmlNode.InnerText = this.NetworkInterfaceBase.Speed.ToString();
                oMain.AppendChild(oXmlNode);

                oXmlNode = oReturn.CreateElement("Multicast");
                oXmlNode.InnerText = this.NetworkInterfaceBase.SupportsMulticast.ToString();
                oMain.AppendChild(oXmlNode);

                // Status is attached only after all its children are built, so a failure while
                // building it leaves only the root.
                oReturn.DocumentElement.AppendChild(oMain);

                if (this.NetworkHosts != null)
                {
                    if (this.NetworkHosts.Count > 0)
                    {
                        oMain = oReturn.CreateElement("Devices");

                        foreach (NetworkHost oNetworkHost in this.NetworkHosts)
                        {
                            oMainNode = oReturn.CreateElement("Device");
                            oXmlAttribute = oReturn.CreateAttribute("IPAddress");
                            oXmlAttribute.Value = oNetworkHost.IPAddress.ToString();
                            oMainNode.Attributes.Append(oXmlAttribute);

                            oXmlAttribute = oReturn.CreateAttribute("DisplayName");
                            oXmlAttribute.Value = oNetworkHost.DisplayName.ToString();
                            oMainNode.Attributes.Append(oXmlAttribute);

                            oXmlAttribute = oReturn.CreateAttribute("DisplayModel");
                            oXmlAttribute.Value = oNetworkHost.DisplayModel.ToString();
                            oMainNode.Attributes.Append(oXmlAttribute);

                            oXmlAttribute = oReturn.CreateAttribute("DisplayManufacturer");
                            oXmlAttribute.Value = oNetworkHost.DisplayManufacturer.ToString();
                            oMainNode.Attributes.Append(oXmlAttribute);

                            oXmlAttribute = oReturn.CreateAttribute("MacAddress");
                            oXmlAttribute.Value = oNetworkHost.MACAddress.ToString();
                            oMainNode.Attributes.Append(oXmlAttribute);

                            oXmlAttribute = oReturn.CreateAttribute("MACManufacturer");
                            oXmlAttribute.Value = oNetworkHost.MACManufacturer.ToString();
                            oMainNode.Attributes.Append(oXmlAttribute);

                            oXmlAttribute = oReturn.CreateAttribute("HostType");
                            oXmlAttribute.Value = oNetworkHost.HostType.ToString();
                            oMainNode.Attributes.Append(oXmlAttribute);

                            oXmlAttribute = oReturn.CreateAttribute("NetBiosName");
                            oXmlAttribute.Value = oNetworkHost.NetBiosName.ToString();
                            oMainNode.Attributes.Append(oXmlAttribute);

                            oXmlAttribute = oReturn.CreateAttribute("Risk");
                            oXmlAttribute.Value = oNetworkHost.Risk.ToString();
                            oMainNode.Attributes.Append(oXmlAttribute);

                            oXmlAttribute = oReturn.CreateAttribute("SNMPContact");
                            oXmlAttribute.Value = oNetworkHost.SNMPContact.ToString();
                            oMainNode.Attributes.Append(oXmlAttribute);

                            oXmlAttribute = oReturn.CreateAttribute("SNMPDescription");
                            oXmlAttribute.Value = oNetworkHost.SNMPDescription.ToString();
                            oMainNode.Attributes.Append(oXmlAttribute);

                            oXmlAttribute = oReturn.CreateAttribute("SNMPLocation");
                            oXmlAttribute.Value = oNetworkHost.SNMPLocation.ToString();
                            oMainNode.Attributes.Append(oXmlAttribute);

                            oXmlAttribute = oReturn.CreateAttribute("SNMPName");
                            oXmlAttribute.Value = oNetworkHost.SNMPName.ToString();
                            oMainNode.Attributes.Append(oXmlAttribute);

                            // The SSDP and UPnP device attributes are written only when the scan
                            // attached that data to the host.
                            if (oNetworkHost.UPnPSSDP != null)
                            {
                                oXmlAttribute = oReturn.CreateAttribute("UPnPLocation");
                                oXmlAttribute.Value = oNetworkHost.UPnPSSDP.Location.ToString();
                                oMainNode.Attributes.Append(oXmlAttribute);

                                oXmlAttribute = oReturn.CreateAttribute("UPnPServer");
                                oXmlAttribute.Value = oNetworkHost.UPnPSSDP.Server.ToString();
                                oMainNode.Attributes.Append(oXmlAttribute);
                            }

                            if (oNetworkHost.UPnPObject != null)
                            {
                                oXmlAttribute = oReturn.CreateAttribute("DeviceType");
                                oXmlAttribute.Value = oNetworkHost.UPnPObject.DeviceType.ToString();
                                oMainNode.Attributes.Append(oXmlAttribute);

                                oXmlAttribute = oReturn.CreateAttribute("Name");
                                oXmlAttribute.Value = oNetworkHost.UPnPObject.FriendlyName.ToString();
                                oMainNode.Attributes.Append(oXmlAttribute);

                                oXmlAttribute = oReturn.CreateAttribute("ManufacturerName");
                                oXmlAttribute.Value = oNetworkHost.UPnPObject.Manufacturer.ToString();
                                oMainNode.Attributes.Append(oXmlAttribute);

                                oXmlAttribute = oReturn.CreateAttribute("ManufacturerURL");
                                oXmlAttribute.Value = oNetworkHost.UPnPObject.ManufacturerURL.ToString();
                                oMainNode.Attributes.Append(oXmlAttribute);

                                oXmlAttribute = oReturn.CreateAttribute("Model");
                                oXmlAttribute.Value = oNetworkHost.UPnPObject.ModelName.ToString();
                                oMainNode.Attributes.Append(oXmlAttribute);

                                oXmlAttribute = oReturn.CreateAttribute("ModelNumber");
                                oXmlAttribute.Value = oNetworkHost.UPnPObject.ModelNumber.ToString();
                                oMainNode.Attributes.Append(oXmlAttribute);

                                oXmlAttribute = oReturn.CreateAttribute("URL");
                                oXmlAttribute.Value = oNetworkHost.UPnPObject.ModelURL.ToString();
                                oMainNode.Attributes.Append(oXmlAttribute);

                                oXmlAttribute = oReturn.CreateAttribute("SerialNumber");
                                oXmlAttribute.Value = oNetworkHost.UPnPObject.SerialNumber.ToString();
                                oMainNode.Attributes.Append(oXmlAttribute);

                                oXmlAttribute = oReturn.CreateAttribute("UDN");
                                oXmlAttribute.Value = oNetworkHost.UPnPObject.UDN.ToString();
                                oMainNode.Attributes.Append(oXmlAttribute);
                            }

                            oMain.AppendChild(oMainNode);
                        }   
                        // Devices is attached after the loop, so an exception on any host leaves
                        // out the whole device list.
                        oReturn.DocumentElement.AppendChild(oMain);
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.logError("rsUI", "NetworkInterface", "asXmlDocument", "ERROR", ex);
            }
            return oReturn;
        }
    }
}
