/*
 * Defines the plain data shapes the rack exchanges: the HTTP device-list reply, the per-device
 * readings reported and the work results received over MQTT, and the fixed-layout RS485 reply
 * frame. DeviceItem repeats DataItem's readings alongside its own flags, updated and needReport.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Aging_Rack
{
    #region 服务器数据
    //GET /api/g 的应答
    public class HttpResp
    {
        public int code;
        public DeviceList data;
    }

    public class DeviceList
    {
        public string gateway;
        public List<DeviceItem> device;
    }

    public class DeviceItem
    {
        public string eui;
        public string name;
        public byte[] bEUI;
        public byte devNo;
        public byte aDevStatus;
        public byte vDevStatus;
        public byte workStatus;
        public UInt16 current;
        public UInt16 voltage;
        public Int16 temp;
        public uint timestamp;
        public bool updated;
        public bool needReport;
    }
    #endregion

    #region MQTT数据
    //上报 VL/LH/<gateway>/data
    public class DataList
    {
        public string username;
        public string gateway;
        public List<DataItem> data;
    }

    public class DataItem
    {
        public string eui;
        public byte devID;
        public byte aDevStatus;
        public byte vDevStatus;
        public UInt16 current;
        public UInt16 voltage;
        public Int16 temp;
        public uint timestamp;
    }

    //订阅 VL/LH/<gateway>/status
    public class WorkResult
    {
        public string eui;
        public byte workStatus;
    }
    #endregion

    #region RS485报文
    /// <summary>
    /// 设备应答, 18字节:
    /// 0-1 header (0xAA 0xBB), 2-5 EUI[4], 6 msgType (0x81), 7 devNo, 8 aDevState, 9 vDevState,
    /// 10-11 current (0.1uA), 12-13 voltage (0.1mV), 14-15 temp (0.1℃, 有符号), 小端;
    /// 16-17 crc: 0-15字节的Modbus RTU CRC16, 高字节在前.
    /// 请求, 10字节: 0xAA 0xBB EUI[4] 0x01 status CRC(高字节在前).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RESPONSE_ST
    {
        /// <summary>
        /// Sequential layout with Pack = 1 leaves no padding between fields, so their sizes add up
        /// to 2+4+1+1+1+1+2+2+2+2 = 18 bytes, the reply frame length. On a little-endian host,
        /// bytes 0xAA 0xBB read into header as 0xBBAA.
        /// </summary>
        public UInt16 header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] EUI;
        public byte msgType;
        public byte devNo;
        public byte aDevState;
        public byte vDevState;
        public UInt16 current;
        public UInt16 voltage;
        public Int16 temp;
        /// <summary>
        /// This field is read in the host's byte order. On a little-endian host, the CRC's
        /// high-first bytes therefore come out swapped in this value.
        /// </summary>
        public UInt16 crc;
    }
    #endregion
}
