#!/usr/bin/env python3
# A plain stand-in for the reference pressure calibrator (a device), so the program and its
# drivers can be run and tested without one. It is not a rebuild of the device: it opens a
# pseudo-terminal, links it at the port name given, and answers as the chosen model would,
# from a held state (pressure, unit, signal mode, transmitter range, memory files).
#
# Usage: calibrator.py MODEL LINKPATH [--pressure P] [--unit CODE] [--range LO HI] [--memory FILE]
#   MODEL: belnorex, telrofen10 (binary frames), mc100, mc110 (ASCII).
#   P in kPa; CODE is a binary-protocol unit code (7 = kPa); LO HI: transmitter range in kPa.
# Prints "ready LINKPATH" once the link exists. Lines on stdin: "p <kPa>" sets the pressure,
# "u <code>" the unit. Exits on SIGTERM/SIGINT and removes the link.
#
# Memory file (plain text, '#' starts a comment):
#   file <num> <serial> <range> <dd.mm.yyyy> <hh:mm>
#   <pressure> <unitcode> <signal> <sigunitcode> <valA> <valB>     (one line per record)
# sigunitcode: 8 mA, 9 V, 13 mV, 3 closed, 4 open.
import argparse, os, pty, re, select, signal, struct, sys, time, tty

# Binary unit code -> (kPa per unit, MC100 name, MC110 name)
UNITS = {
    0: (0.00980665, "mmH2O", "mmH2O"),
    1: (0.133322387415, "mmHg", "mmHg"),
    2: (0.1, "mbar", "mbar"),
    3: (100.0, "bar", "bar"),
    4: (6.894757293168, "psi", "psi"),
    5: (0.001, "Pa", "Pa"),
    6: (1000.0, "MPa", "MPa"),
    7: (1.0, "kPa", "kPa"),
    10: (3.38638866667, "inHg", "inHg"),
    11: (0.24908891, "inH2O", "inH2O"),
    12: (98.0665, "kg/cm^2", "kg/cm2"),
}
MC100_CODES = {16: 0, 19: 1, 15: 2, 14: 3, 1: 4, 23: 5, 36: 6, 22: 7, 2: 10, 4: 11, 26: 12}
MC110_CODES = {1: 0, 2: 1, 3: 2, 4: 3, 5: 4, 6: 5, 7: 6, 8: 7, 9: 10, 10: 11, 11: 12}
MODE_BYTE = {"mA": 0x15, "V": 0x16, "SW": 0x17}
BYTE_MODE = {v: k for k, v in MODE_BYTE.items()}
HELLO_ID = {"belnorex": 0x0A, "telrofen10": 0x0B}
STREAM_PERIOD = 0.25


def f32(v):
    return struct.pack(">f", v)


def bcd(n):
    return int("%02d" % (n % 100), 16)


def load_memory(path):
    files = []
    if not path:
        return files
    with open(path, encoding="utf-8") as fh:
        for line in fh:
            w = line.split("#", 1)[0].split()
            if not w:
                continue
            if w[0] == "file":
                d, m, y = (int(x) for x in w[4].split("."))
                hh, mm = (int(x) for x in w[5].split(":"))
                files.append(dict(num=int(w[1]), serial=w[2], range=float(w[3]),
                                  date=(d, m, y), time=(hh, mm), recs=[]))
            else:
                p, pu, s, su, a, b = w
                files[-1]["recs"].append((float(p), int(pu), float(s), int(su), float(a), float(b)))
    return files


class Calibrator:
    def __init__(self, model, kpa, unit, lo, hi, memory):
        self.model, self.kpa, self.unit, self.lo, self.hi = model, kpa, unit, lo, hi
        self.mode = "mA"
        self.files = memory
        self.buf = b""
        self.streaming = False   # telrofen10: keep sending the signal frame

    # --- state -------------------------------------------------------------------------
    def pressure(self):
        return self.kpa / UNITS[self.unit][0]

    def signal(self):
        frac = (self.kpa - self.lo) / (self.hi - self.lo)
        if self.mode == "mA":
            return 4.0 + 16.0 * frac
        if self.mode == "V":
            return 10.0 * frac
        return 1.0 if self.kpa > (self.lo + self.hi) / 2.0 else 0.0

    # --- input ---------------------------------------------------------------------------
    def feed(self, data):
        """Takes bytes from the port, returns the bytes to answer with."""
        self.buf += data
        return {"belnorex": self.binary, "telrofen10": self.binary,
                "mc100": self.mc100, "mc110": self.mc110}[self.model]()

    # --- binary frames (belnorex, telrofen10) ------------------------------------------
    @staticmethod
    def crc(body):
        crc = 0
        for b in body:
            crc ^= b
        return crc

    @classmethod
    def frame(cls, payload):
        body = bytes([0x01, len(payload)]) + bytes(payload)
        return b"\x55\x55" + body + bytes([cls.crc(body)]) + b"\xAA\xAA"

    def binary(self):
        out = b""
        while True:
            i = self.buf.find(b"\x55\x55")
            if i < 0:   # no frame start: drop all but a possible first half of one
                self.buf = self.buf[-1:] if self.buf.endswith(b"\x55") else b""
                return out
            self.buf = self.buf[i:]
            if len(self.buf) < 4:
                return out
            end = 4 + self.buf[3] + 3
            if len(self.buf) < end:
                return out
            if self.buf[end - 2:end] != b"\xAA\xAA":   # not a frame: skip this start
                self.buf = self.buf[1:]
                continue
            frame, self.buf = self.buf[:end], self.buf[end:]
            if self.crc(frame[2:-3]) == frame[-3]:   # a frame with a wrong checksum is dropped
                out += self.binary_request(frame[4:-3])

    def binary_request(self, p):
        if p[:3] == b"\x10\x01\x00":
            self.streaming = False
            return self.frame([0x10, 0x01, 0x00, HELLO_ID[self.model]])
        if p[:3] == b"\x30\x06\x01":
            self.streaming = False
            return self.frame(b"\x30\x06\x01" + f32(self.pressure()) + bytes([self.unit]))
        if p[:3] == b"\x20\x06\x00" and len(p) >= 4:
            if p[3] in UNITS:
                self.unit = p[3]
            return self.frame(p[:4])
        if self.model == "telrofen10" and len(p) >= 2 and p[0] == 0x30 and p[1] in BYTE_MODE:
            self.mode = BYTE_MODE[p[1]]
            self.streaming = True
            return self.signal_frame()
        if p[:2] == b"\x30\x18":   # memory: the list of the files
            self.streaming = False
            return b"".join(self.frame(self.file_entry(f)) for f in self.files)
        if p[:2] == b"\x30\x19" and len(p) >= 4:
            self.streaming = False
            f = self.find_file(p[3])
            return b"".join(self.frame(self.record_entry(f, n)) for n in range(len(f["recs"]))) if f else b""
        return b""

    def signal_frame(self):
        m = MODE_BYTE[self.mode]
        return self.frame(bytes([0x30, m, 0x01]) + f32(self.pressure()) + bytes([self.unit])
                          + f32(self.signal()) + bytes([m]))

    def find_file(self, num):
        return next((f for f in self.files if f["num"] == num), None)

    @staticmethod
    def file_entry(f):
        s = f["serial"].rjust(6, "0")[-6:]
        d, m, y = f["date"]
        return (bytes([0x30, 0x18, 0x01, 0, f["num"], 0, 0, 0, 0, len(f["recs"])])
                + bytes(int(s[i:i + 2], 16) for i in (0, 2, 4)) + f32(f["range"])
                + bytes([bcd(f["time"][1]), bcd(f["time"][0]), bcd(d), bcd(m), bcd(y)]))

    @staticmethod
    def record_entry(f, n):
        p, pu, s, su, a, b = f["recs"][n]
        return (bytes([0x30, 0x19, 0x01, f["num"], n + 1]) + f32(p) + bytes([pu])
                + f32(s) + bytes([su]) + f32(a) + f32(b))

    # --- MC100: lines ending in "\n" ---------------------------------------------------
    def mc100(self):
        out = b""
        while b"\n" in self.buf:
            line, self.buf = self.buf.split(b"\n", 1)
            # Other models' probes come without a terminator and sit in front of a command.
            m = re.search(r"(A\?|UNITS\?|UNITS (\d+)|MEMORY:FILE(\d{3}))\r?$", line.decode("latin-1"))
            if not m:
                continue
            if m.group(1) == "A?":
                out += b" %.6f\r\n" % self.pressure()
            elif m.group(1) == "UNITS?":
                out += b" %s\r\n" % UNITS[self.unit][1].encode()
            elif m.group(2) is not None:
                self.unit = MC100_CODES.get(int(m.group(2)), self.unit)
            else:
                out += self.mc100_memory(int(m.group(3)))
        self.buf = self.buf[-64:]
        return out

    def mc100_memory(self, num):
        if num == 0:
            return b"".join(b"File %d\t%02d:%02d:%04d\t%d\t\r\n" % (f["num"], *f["date"], len(f["recs"]))
                            for f in self.files)
        f = self.find_file(num)
        if not f:
            return b""
        return b"".join(b"Read\t%d\t%d\t%s\t%s\t%s\t%s\r\n" % (
            f["num"], n + 1, fmt(p).encode(), UNITS[pu][1].encode(), fmt(a).encode(), fmt(b).encode())
            for n, (p, pu, s, su, a, b) in enumerate(f["recs"]))

    # --- MC110: commands without terminator, found by their tokens ---------------------
    def mc110(self):
        out = b""
        tokens = re.compile(rb"PRESSANDELECTRIC|UNITS (\d\d)|FUN (SW|I|U)")
        while True:
            m = tokens.search(self.buf)
            if not m:
                self.buf = self.buf[-20:]   # may hold the start of a command split across reads
                return out
            self.buf = self.buf[m.end():]
            if m.group(0) == b"PRESSANDELECTRIC":
                sig = "%d" % self.signal() if self.mode == "SW" else fmt(self.signal())
                out += ("data %s %s %s %s\r\n" % (fmt(self.pressure()), UNITS[self.unit][2],
                                                  sig, self.mode)).encode()
            elif m.group(1):
                self.unit = MC110_CODES.get(int(m.group(1)), self.unit)
            else:
                self.mode = {b"I": "mA", b"U": "V", b"SW": "SW"}[m.group(2)]


def fmt(v):
    return "%.6f" % v


def main():
    ap = argparse.ArgumentParser(description="Calibrator stand-in on a pseudo-terminal")
    ap.add_argument("model", choices=["belnorex", "telrofen10", "mc100", "mc110"])
    ap.add_argument("link")
    ap.add_argument("--pressure", type=float, default=0.0, help="kPa")
    ap.add_argument("--unit", type=int, default=7, choices=sorted(UNITS))
    ap.add_argument("--range", type=float, nargs=2, default=[0.0, 100.0], metavar=("LO", "HI"))
    ap.add_argument("--memory")
    a = ap.parse_args()
    cal = Calibrator(a.model, a.pressure, a.unit, a.range[0], a.range[1], load_memory(a.memory))

    master, slave = pty.openpty()   # the slave stays open here, so the master never sees EIO
    tty.setraw(slave)
    os.set_blocking(master, False)
    slave_name = os.ttyname(slave)
    if os.path.islink(a.link):
        os.remove(a.link)
    os.symlink(slave_name, a.link)

    def stop(*_):
        raise SystemExit(0)
    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)

    def send(data):
        try:
            os.write(master, data)
        except BlockingIOError:   # nobody reads the port: drop it
            pass

    try:
        print("ready " + a.link, flush=True)
        stdin, inbuf = sys.stdin.fileno(), b""
        watch = [master, stdin]
        next_stream = time.monotonic()
        while True:
            r, _, _ = select.select(watch, [], [], STREAM_PERIOD / 5)
            if master in r:
                try:
                    data = os.read(master, 4096)
                except (BlockingIOError, OSError):
                    data = b""
                reply = cal.feed(data) if data else b""
                if reply:
                    send(reply)
                    next_stream = time.monotonic() + STREAM_PERIOD
            if stdin in r:
                chunk = os.read(stdin, 4096)
                if not chunk:
                    watch.remove(stdin)   # EOF: keep serving the port
                inbuf += chunk
                while b"\n" in inbuf:
                    line, inbuf = inbuf.split(b"\n", 1)
                    w = line.decode("ascii", "replace").split()
                    try:
                        if len(w) == 2 and w[0] == "p":
                            cal.kpa = float(w[1])
                        elif len(w) == 2 and w[0] == "u" and int(w[1]) in UNITS:
                            cal.unit = int(w[1])
                    except ValueError:
                        pass
            if cal.streaming and time.monotonic() >= next_stream:
                send(cal.signal_frame())
                next_stream = time.monotonic() + STREAM_PERIOD
    finally:
        if os.path.islink(a.link) and os.readlink(a.link) == slave_name:
            os.remove(a.link)


if __name__ == "__main__":
    main()
