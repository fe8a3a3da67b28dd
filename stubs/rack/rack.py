#!/usr/bin/env python3
"""Stand-in for the devices on the RS485 bus: reads request frames AA BB EUI[4] 01 status CRC(hi,lo)
from one end of a socat pty pair and answers, for each EUI it simulates, with a RESPONSE_ST reply
(src/DataStruct.cs): AA BB EUI[4] 81 devNo aState vState current voltage temp (little-endian) CRC(hi,lo).
Readings differ per device and over time; each answered request is printed with the status byte it carried,
which the device keeps.
Usage: rack.py TTY EUI [EUI ...]"""
import os, struct, sys, time


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


tty = os.open(sys.argv[1], os.O_RDWR | os.O_NOCTTY)
devices = {bytes.fromhex(eui): {"no": n + 1, "status": 0} for n, eui in enumerate(sys.argv[2:])}
buf = b""
while True:
    buf += os.read(tty, 256)
    while len(buf) >= 10:
        start = buf.find(b"\xAA\xBB")
        if start < 0:
            buf = buf[-1:]
            break
        frame, buf = buf[start:start + 10], buf[start + 10:]
        if len(frame) < 10:
            buf = frame + buf
            break
        if crc16(frame[:8]) != frame[8] << 8 | frame[9] or frame[6] != 0x01 or frame[2:6] not in devices:
            continue
        dev = devices[frame[2:6]]
        dev["status"] = frame[7]
        t = int(time.time())
        body = b"\xAA\xBB" + frame[2:6] + struct.pack("<BBBBHHh", 0x81, dev["no"], 1, 1,
                                                      1000 * dev["no"] + t % 50, 33000 + 10 * dev["no"] - t % 20,
                                                      250 + 10 * dev["no"] + t % 7)
        crc = crc16(body)
        os.write(tty, body + bytes([crc >> 8, crc & 0xFF]))
        print(f"{frame[2:6].hex().upper()} status={dev['status']}", flush=True)
