#!/usr/bin/env python3
"""Stand-in for the traction-control unit, a device that can't be had here.

It serves the unit's serial protocol, as src/Logic/Communication speaks it, on a pseudo-terminal
whose slave is linked to a port name (a /dev/ttyUSB<N> that does not exist yet), so that the
program's real serial code opens it. Start the program with stubs/serial-lines.c preloaded.

  python3 stubs/tcs_unit.py /dev/ttyUSB7 [--version N] [--memory FILE] [--program FILE] [--empty]

--memory holds the 49-byte settings memory (read at start, written after each write), --program
receives the image flashed from 0x8000 once the bootloader's Go runs it, and --empty starts in
the bootloader with no program. It runs until it is stopped and then removes the link.
"""
import argparse
import math
import os
import select
import signal
import struct
import sys
import time
import tty

START = 0xC0
ACK, NACK = 0x79, 0x1F
BOOT_INIT = 0x7F
PROGRAM_START, PROGRAM_SIZE = 0x8000, 0x8000
BOOT_ANSWER_DELAY = 0.01

CRC_TABLE = []
for i in range(256):
    crc = i
    for _ in range(8):
        if crc & 1:
            crc ^= 0x91
        crc >>= 1
    CRC_TABLE.append(crc)


def crc8(data):
    crc = 0
    for byte in data:
        crc = CRC_TABLE[crc ^ byte]
    return crc


def factory_memory():
    """A plausible factory image in the layout of Settings(byte[])."""
    memory = struct.pack(">ff", 1.05, 1.10)
    memory += bytes([4, 25, 0, 1, 29, 29, 29, 29])
    memory += struct.pack(">HHHHHHH", 181, 181, 181, 181, 2000, 3500, 5000)
    memory += bytes([15] * 4 + [50] * 4)
    memory += struct.pack(">H", 3500)
    memory += bytes([50, 73] + [39] * 4 + [15, 0, 85])
    return bytearray(memory)


class Unit:
    def __init__(self, args):
        self.args = args
        self.memory = factory_memory()
        if args.memory and os.path.exists(args.memory):
            with open(args.memory, "rb") as f:
                self.memory = bytearray(f.read(49).ljust(49, b"\0"))
        self.flash = bytearray(0x10000)
        self.started = time.monotonic()
        self.received = bytearray()
        self.in_bootloader = args.empty
        self.boot_state = "init"
        self.boot_address = 0
        self.restarting = False
        self.swallow_echo = False

    # -- framed protocol of the running program --
    def reply(self, command, payload=b""):
        packet = bytes([START, command, len(payload) + 1]) + payload
        return packet + bytes([crc8(packet)])

    def handle_packet(self, command, payload):
        if command == 0x04:
            return self.reply(0x04)
        if command == 0x06:
            return self.reply(0x06, struct.pack(">I", self.args.version))
        if command == 0x02 and len(payload) == 2:
            offset, count = payload
            return self.reply(0x02, bytes([offset]) + bytes(self.memory[offset:offset + count]))
        if command == 0x03 and len(payload) >= 1:
            offset = payload[0]
            self.memory[offset:offset + len(payload) - 1] = payload[1:]
            del self.memory[49:]
            if self.args.memory:
                with open(self.args.memory, "wb") as f:
                    f.write(self.memory)
            return self.reply(0x03)
        if command == 0x05:
            self.restarting = True
            return self.reply(0x05)
        if command == 0x07:
            return self.reply(0x07)
        if command == 0x08:
            packet = bytes([START, 0x08, 24]) + self.log_frame()
            packet += bytes([crc8(packet[0::2])])
            return packet + bytes([crc8(packet)])
        return b""

    def log_frame(self):
        """One frame of a small drive on the unit's own clock; slip and fuel cut follow the
        thresholds in the settings memory."""
        now = time.monotonic() - self.started
        ms = int(now * 1000)
        min_slip, max_slip = struct.unpack(">ff", bytes(self.memory[0:8]))
        injectors = min(self.memory[8], 8)
        front_drive = self.memory[10] & 32
        speed = 20 + 60 * (1 - math.cos(now / 6))
        rpm = 1500 + int(speed * 97) % 5000
        slip = 1 + 0.3 * max(0.0, math.sin(now * 0.9)) ** 4
        cut = 0
        if slip >= max_slip:
            cut = 100
        elif slip >= min_slip:
            cut = int(self.memory[41] * (slip - min_slip) / max(max_slip - min_slip, 0.001))
        driven, rolling = int(speed * slip * 4), int(speed * 4)
        speeds = [driven, driven, rolling, rolling] if front_drive else [rolling, rolling, driven, driven]
        flags = (1 if cut else 0) | (2 if (now % 20) < 1 else 0)
        injectors_in = (1 << injectors) - 1
        injectors_out = injectors_in >> (injectors * cut // 100)

        def slip_byte(ratio):
            return max(0, min(255, int((ratio - 1) * 250)))

        frame = bytes([ms // 3600000 % 256, ms // 60000 % 60]) + struct.pack(">HH", ms % 60000, rpm)
        frame += bytes([cut]) + struct.pack(">HHHH", *speeds)
        frame += bytes([flags, min(255, 30 + rpm // 100), slip_byte(slip), slip_byte(min_slip),
                        slip_byte(max_slip), injectors_in, injectors_out])
        return frame

    # -- bootloader, single-wire echo style --
    def answer(self, byte):
        time.sleep(BOOT_ANSWER_DELAY)
        self.swallow_echo = True
        return bytes([byte])

    def handle_bootloader(self):
        data = self.received
        if self.boot_state == "init":
            if data[0] != BOOT_INIT:
                del data[:1]
                return b""
            del data[:1]
            self.boot_state = "command"
            return self.answer(ACK)
        if self.boot_state == "command":
            if len(data) < 2:
                return None
            command = bytes(data[:2])
            del data[:2]
            if command == b"\x31\xce":
                self.boot_state = "write address"
            elif command == b"\x21\xde":
                self.boot_state = "go address"
            else:
                return self.answer(NACK)
            return self.answer(ACK)
        if self.boot_state in ("write address", "go address"):
            if len(data) < 5:
                return None
            address = bytes(data[:5])
            del data[:5]
            if address[0] ^ address[1] ^ address[2] ^ address[3] != address[4]:
                self.boot_state = "command"
                return self.answer(NACK)
            self.boot_address = struct.unpack(">I", address[:4])[0]
            if self.boot_state == "go address":
                self.run_program()
            else:
                self.boot_state = "write data"
            return self.answer(ACK)
        # write data: N-1, N bytes, the XOR of all of those
        count = data[0] + 1
        if len(data) < count + 2:
            return None
        block = bytes(data[:count + 2])
        del data[:count + 2]
        self.boot_state = "command"
        check = 0
        for byte in block[:-1]:
            check ^= byte
        if check != block[-1]:
            return self.answer(NACK)
        self.flash[self.boot_address:self.boot_address + count] = block[1:-1]
        return self.answer(ACK)

    def run_program(self):
        if self.args.program:
            with open(self.args.program, "wb") as f:
                f.write(self.flash[PROGRAM_START:PROGRAM_START + PROGRAM_SIZE])
        self.in_bootloader = False
        self.boot_state = "init"
        self.restarting = False

    def feed(self, data):
        """Takes the bytes the host sent and gives back the unit's answer."""
        out = b""
        for byte in data:
            if self.swallow_echo:
                self.swallow_echo = False
                continue
            self.received.append(byte)
            if self.restarting:
                self.restarting = False
                self.in_bootloader = byte == BOOT_INIT
            out += self.process()
        return out

    def process(self):
        out = b""
        data = self.received
        while data:
            if self.in_bootloader:
                result = self.handle_bootloader()
                if result is None:
                    break
                out += result
                continue
            if data[0] != START:
                del data[:1]
                continue
            if len(data) < 3 or len(data) < 3 + data[2]:
                break
            command, payload = data[1], bytes(data[3:3 + data[2]])
            del data[:3 + data[2]]
            out += self.handle_packet(command, payload)
        return out


def main():
    parser = argparse.ArgumentParser(description="Stand-in for the traction-control unit.")
    parser.add_argument("link", help="port name to link the pseudo-terminal to, e.g. /dev/ttyUSB7")
    parser.add_argument("--version", type=int, default=102, help="version the unit reports")
    parser.add_argument("--memory", help="file holding the 49-byte settings memory")
    parser.add_argument("--program", help="file that receives the flashed program image")
    parser.add_argument("--empty", action="store_true", help="start in the bootloader with no program")
    args = parser.parse_args()

    master, slave = os.openpty()
    tty.setraw(slave)
    tty.setraw(master)
    os.symlink(os.ttyname(slave), args.link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    unit = Unit(args)
    try:
        while True:
            ready, _, _ = select.select([master], [], [], 0.5)
            if ready:
                answer = unit.feed(os.read(master, 4096))
                if answer:
                    os.write(master, answer)
    except KeyboardInterrupt:
        pass
    finally:
        os.unlink(args.link)


if __name__ == "__main__":
    main()
