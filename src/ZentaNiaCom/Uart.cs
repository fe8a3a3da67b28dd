/*
 * Wraps a SerialPort supplied by the caller. The constructor fixes the line settings, the port
 * name is stored and applied only when Open runs, and Send and Receive exchange one request and
 * its reply. Open reports failure as false instead of throwing.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace ZentaNiaCom
{
    public class Uart
    {
        public SerialPort mSerialPort;
        private string mPortName = "";

        public Uart(SerialPort port, int baudRate, int dataBits, Parity parity, StopBits stopBits)
        {
            mSerialPort = port;
            mSerialPort.BaudRate = baudRate;
            mSerialPort.DataBits = dataBits;
            mSerialPort.Parity = parity;
            mSerialPort.StopBits = stopBits;
        }

        //端口名在打开时生效
        public void SetPortName(string portName)
        {
            mPortName = portName;
        }

        public bool Open()
        {
            try
            {
                mSerialPort.PortName = mPortName;
                mSerialPort.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void Close()
        {
            mSerialPort.Close();
        }

        public void Send(byte[] buf, int len)
        {
            // Stale input is discarded before sending, so Receive sees only bytes that arrive
            // after this request.
            mSerialPort.DiscardInBuffer();
            mSerialPort.Write(buf, 0, len);
        }

        //接收一帧: 最多等待ReadTimeout, 收到数据后空闲50ms即结束
        public int Receive(byte[] buf, int max)
        {
            int count = 0;
            // ReadTimeout is in milliseconds. At SerialPort's default of InfiniteTimeout (-1), the
            // deadline is already past, so when no data has arrived the loop ends at its first
            // check and returns 0.
            DateTime deadline = DateTime.Now.AddMilliseconds(mSerialPort.ReadTimeout);
            DateTime lastData = DateTime.Now;
            while (count < max)
            {
                int n = mSerialPort.BytesToRead;
                if (n > 0)
                {
                    // Reading no more than both the bytes available and the space left keeps count
                    // within max, so buf is never overrun.
                    count += mSerialPort.Read(buf, count, Math.Min(n, max - count));
                    lastData = DateTime.Now;
                }
                else if (count > 0 ? (DateTime.Now - lastData).TotalMilliseconds > 50 : DateTime.Now > deadline)
                {
                    break;
                }
                else
                {
                    // Polls every 10 ms instead of blocking on the port.
                    Thread.Sleep(10);
                }
            }
            return count;
        }
    }
}
