#!/usr/bin/env python3
"""Stands in for the gauge / data logger on its USB serial port.

A pseudo-terminal whose slave is linked as /dev/ttyACM<n>. Commands end in CR or LF; replies end
in CR. Readings come from the device's own state: a pressure that holds and slowly falls and
temperatures that drift. It answers only the commands it knows and stays silent on the rest,
as older gauges do. While a logging session runs it samples every period into its memory:
per session a 24-byte header (marker float, period, alarms, units word, start time), records
of LOG:VAR? little-endian floats, and a 12-byte time stamp (-100.2f) wherever sampling resumes
after a gap (device restart, clock change). The memory, clock, activation code and stored
settings last across restarts in a JSON file (--memory). Stop it with SIGTERM or SIGINT.
"""
import argparse, base64, datetime, json, math, os, random, select, signal, struct, time, tty

UNITS = {"PSI": 1, "BAR": 0.06894757, "MBAR": 68.94757, "KG/CM2": 0.07030695, "INH2O4C": 27.6807,
         "INH2O20C": 27.7297, "INH2O60F": 27.70719, "MH2O4C": 0.7030889, "MH2O20C": 0.70433,
         "CMH2O4C": 70.30889, "CMH2O20C": 70.433, "MMH2O4C": 703.0889, "MMH2O20C": 704.33,
         "MSW": 0.6838528, "FTH2O4C": 2.306725, "FTH2O20C": 2.310808, "FTH2O60F": 2.308933,
         "FTSW": 2.243611, "INHG0C": 2.036026, "MMHG0C": 51.71507, "KPAL": 6.894757,
         "MPAL": 0.006894757, "TORR": 51.71507, "CUST": None}  # units per psi; the order is the header's unit code
# Per type: logged variables (LOG:VAR?) and the temperature sensors it has.
TYPES = {"hydro": (3, ("INT", "EXT1", "EXT2")), "etgt": (2, ("INT",)), "etg": (1, ()), "htp": (1, ())}
SESSION_MARKER = struct.pack("<f", -100.1)
TIME_STAMP_SIGNATURE = struct.pack("<f", -100.2)


class Gauge:
    def __init__(self, args):
        self.args, self.started = args, time.monotonic()
        self.nvars, self.sensors = TYPES[args.type]
        state = {}
        if os.path.exists(args.memory):
            with open(args.memory) as f:
                state = json.load(f)
        self.memory = bytearray(base64.b64decode(state.get("memory", "")))
        self.sessions = state.get("sessions", 0)
        self.activation = state.get("activation", "")
        self.offset = state.get("clock_offset", 0.0)  # device clock minus host clock, seconds
        self.dlst = state.get("dlst", "STAN")
        self.stored = state.get("stored", {"cust_name": "CUST", "cust_fact": 1.0, "sensor": "GAGE",
                                           "unit": args.units or ("CEL" if args.type == "htp" else "PSI")})
        self.settings = dict(self.stored, unit=args.units or self.stored["unit"])
        self.logging = state.get("logging")  # {"period": s, "due": device time of the next sample}
        self.case_on = True

    def save(self):
        state = {"memory": base64.b64encode(bytes(self.memory)).decode(), "sessions": self.sessions,
                 "activation": self.activation, "clock_offset": self.offset, "dlst": self.dlst,
                 "stored": self.stored, "logging": self.logging}
        with open(self.args.memory + ".tmp", "w") as f:
            json.dump(state, f)
        os.replace(self.args.memory + ".tmp", self.args.memory)

    # --- readings ---------------------------------------------------------------------------
    def now(self):
        return time.time() + self.offset

    def pressure_psi(self):
        hours = (time.monotonic() - self.started) / 3600
        p = self.args.pressure - self.args.leak * hours + random.gauss(0, 0.3 * 10 ** -self.args.resolution)
        return max(p, 0.0)

    def temperature(self, sensor):
        base = {"INT": 21.0, "EXT1": 16.5, "EXT2": 15.0, "PROBE": 40.0}[sensor]
        t = time.monotonic() - self.started
        return base + 1.5 * math.sin(2 * math.pi * t / 1800 + len(sensor)) + random.gauss(0, 0.03)

    def primary(self):
        """The main reading in the device's display units, and the unit token MEAS? gives."""
        unit = self.settings["unit"]
        if self.args.type == "htp":
            c = self.temperature("PROBE")
            return (c * 9 / 5 + 32, "FAR") if unit == "FAR" else (c, "CEL")
        factor = self.settings["cust_fact"] if unit == "CUST" else UNITS[unit]
        return self.pressure_psi() * factor, unit

    def record(self):
        values = [self.primary()[0]] + [self.temperature(s) for s in ("EXT2", "EXT1", "INT")]
        values = {1: values[:1], 2: [values[0], values[3]], 3: values[:3]}[self.nvars]
        return b"".join(struct.pack("<f", v) for v in values)

    # --- logging ----------------------------------------------------------------------------
    @staticmethod
    def time_bytes(t):
        d = datetime.datetime.fromtimestamp(t)
        return bytes([d.second, d.minute, d.hour, d.day, d.month - 1, d.year - 2000])

    def fits(self, n):
        return len(self.memory) + n + 4 <= self.args.capacity  # 4: the erased word that ends the data

    def start_logging(self, period):
        if self.sessions >= self.args.max_sessions:
            return "LIMIT"
        if not self.fits(24 + 4 * self.nvars):
            return "FULL"
        t = int(self.now())
        unit = self.settings["unit"]
        code = 0 if unit in ("CEL", "FAR") else list(UNITS).index(unit)
        code |= 0x80 if unit == "FAR" else 0
        self.memory += SESSION_MARKER + struct.pack("<iffh", period, self.args.lo_alarm, self.args.hi_alarm, code)
        self.memory += self.time_bytes(t) + self.record()
        self.sessions += 1
        self.logging = {"period": period, "due": t + period}
        return "ACK"

    def sample(self):
        """Writes the records that are due; a time stamp first when sampling resumes after a gap."""
        lg, t = self.logging, self.now()
        if not lg or lg["due"] - 2 * lg["period"] <= t < lg["due"]:
            return
        if lg["due"] <= t < lg["due"] + lg["period"]:
            packet, lg["due"] = b"", lg["due"] + lg["period"]
        else:  # the clock moved, or the device was off for a sample or more
            packet, lg["due"] = TIME_STAMP_SIGNATURE + self.time_bytes(int(t)) + b"\xff\xff", int(t) + lg["period"]
        if self.fits(len(packet) + 4 * self.nvars):
            self.memory += packet + self.record()
        else:
            self.logging = None  # memory full: the session ends
        self.save()

    # --- commands ---------------------------------------------------------------------------
    def handle(self, line):
        head, _, arg = line.strip().partition(" ")
        head, arg = head.upper(), arg.strip()
        head = head.replace("SYSTEM:", "SYST:")
        args, st = self.args, self.settings
        if head == "*IDN?":
            return ",".join((args.make, args.model, args.serial, args.firmware))
        if head == "MEAS?":
            return "%.6g,%s" % self.primary()
        if head.startswith("SENS:TEMP:") and head[10:-1] in self.sensors and head.endswith("?"):
            return "%.2f,CEL" % self.temperature(head[10:-1])
        if head == "STAT:DEV:TYPE?" and args.type == "htp":
            return "TEMP"
        answers = {"FACT:RES?": str(args.resolution), "FACT:FULL?": "%g" % args.fullscale, "FACT:PART?": args.part,
                   "FACT:ACTI?": args.serial + "," + self.activation, "LOG:VAR?": str(self.nvars),
                   "LOG:FULLSCALE?": "%g" % args.fullscale, "LOG:RESOLUTION?": str(args.resolution),
                   "STAT:CUST:NAME?": st["cust_name"], "STAT:CUST:FACT?": repr(st["cust_fact"]),
                   "LOG:QUERY": "1" if self.logging else "0"}
        if head in answers and not arg:
            return answers[head]
        if head == "LOG:START" and arg.isdigit() and int(arg) > 0:
            reply = self.start_logging(int(arg))
        elif head in ("LOG:STOP", "LOG:DELETE") and not arg:
            self.logging, reply = None, "ACK"
            if head == "LOG:DELETE":
                self.memory, self.sessions = bytearray(), 0
        elif head == "LOG:UPLOAD:ALL" and not arg:
            self.logging = None  # an upload ends a running session
            self.save()
            n = len(self.memory) + 4 if self.memory else 0
            return struct.pack("<i", n) + (bytes(self.memory) + b"\xff" * 4 if n else b"")
        elif head == "SYST:DLST" and arg.upper() in ("SUM", "STAN"):
            self.dlst, reply = arg.upper(), None
        elif head in ("SYST:TIME", "SYST:DATE") and len(arg.split(",")) == 3:
            cur = datetime.datetime.fromtimestamp(self.now())
            try:
                f = [int(x) for x in arg.split(",")]
                new = cur.replace(hour=f[0], minute=f[1], second=f[2], microsecond=0) if head == "SYST:TIME" \
                    else cur.replace(year=f[0], month=f[1], day=f[2])
            except ValueError:
                return None
            self.offset, reply = self.offset + new.timestamp() - cur.timestamp(), None
        elif head == "FACT:ACTI" and arg:
            self.activation, reply = arg, None
        elif head == "FACT:CASE" and arg.upper() in ("ON", "OFF"):
            self.case_on = arg.upper() == "ON"
            return None
        elif head == "STAT:CUST:NAME" and arg:
            st["cust_name"] = arg.upper() if self.case_on else arg
            return None
        elif head == "STAT:CUST:FACT" and arg:
            try:
                st["cust_fact"] = float(arg)
            except ValueError:
                pass
            return None
        elif head == "STAT:UNIT" and (arg.upper() in UNITS if args.type != "htp" else arg.upper() in ("CEL", "FAR")):
            st["unit"] = arg.upper()
            return None
        elif head == "STAT:SENS" and arg:
            st["sensor"] = arg.upper()
            return None
        elif head == "STAT" and arg.upper() == "STORE":
            self.stored, reply = dict(st), None
        else:
            return None  # unknown: silent
        self.save()
        return reply


def main():
    p = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    p.add_argument("--port", default="7", help="n for /dev/ttyACM<n>, or a full path (default 7)")
    p.add_argument("--type", choices=TYPES, default="hydro",
                   help="hydro: pressure, RTD A, RTD B, internal; etgt: pressure, internal; etg: pressure; htp: temperature probe")
    p.add_argument("--memory", help="state file (default ./gauge_<serial>.json)")
    p.add_argument("--make", default="Simulated")
    p.add_argument("--model", help="default: the type's firmware name (Hydro, ETG_WithTemp, ETG, HTP)")
    p.add_argument("--serial", help="default SIM<n>")
    p.add_argument("--firmware", default="1.00")
    p.add_argument("--part", help="part number (default <model>-<full scale>)")
    p.add_argument("--units", help="unit token (PSI, BAR, KPAL, ..., CUST; CEL or FAR for htp)")
    p.add_argument("--fullscale", type=float, default=1000.0, help="psi")
    p.add_argument("--resolution", type=int, default=1, help="decimals in psi")
    p.add_argument("--pressure", type=float, help="psi at start (default 60%% of full scale)")
    p.add_argument("--leak", type=float, help="psi lost per hour (default 0.5%% of full scale)")
    p.add_argument("--lo-alarm", type=float, default=0.0)
    p.add_argument("--hi-alarm", type=float, default=0.0)
    p.add_argument("--capacity", type=int, default=262144, help="memory bytes")
    p.add_argument("--max-sessions", type=int, default=200)
    args = p.parse_args()
    link = args.port if args.port.startswith("/") else "/dev/ttyACM" + args.port
    args.model = args.model or {"hydro": "Hydro", "etgt": "ETG_WithTemp", "etg": "ETG", "htp": "HTP"}[args.type]
    args.serial = args.serial or "SIM" + link.rsplit("ACM", 1)[-1].strip("/")
    args.part = args.part or "%s-%g" % (args.model, args.fullscale)
    args.memory = args.memory or "gauge_%s.json" % args.serial
    args.pressure = 0.6 * args.fullscale if args.pressure is None else args.pressure
    args.leak = 0.005 * args.fullscale if args.leak is None else args.leak
    if args.units and args.units.upper() not in (("CEL", "FAR") if args.type == "htp" else UNITS):
        p.error("unknown unit " + args.units)
    args.units = args.units and args.units.upper()

    gauge = Gauge(args)
    master, slave = os.openpty()
    tty.setraw(slave)
    os.set_blocking(master, False)
    if os.path.lexists(link):
        if not os.path.islink(link):
            p.error(link + " exists and is not a link")
        os.unlink(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: exit(0))
    print("ready", link, "->", os.ttyname(slave), flush=True)
    inbuf, out = b"", b""
    try:
        while True:
            r, w, _ = select.select([master], [master] if out else [], [], 0.1)
            if r:
                inbuf += os.read(master, 4096)
                *lines, inbuf = inbuf.replace(b"\n", b"\r").split(b"\r")
                for raw in lines:
                    reply = gauge.handle(raw.decode("latin-1")) if raw.strip() else None
                    if reply is not None:
                        out += reply if isinstance(reply, bytes) else reply.encode("latin-1") + b"\r"
            if w:
                try:
                    out = out[os.write(master, out[:4096]):]
                except BlockingIOError:
                    pass
            gauge.sample()
    finally:
        if os.path.islink(link) and os.readlink(link) == os.ttyname(slave):
            os.unlink(link)
        gauge.save()


if __name__ == "__main__":
    try:
        main()
    except KeyboardInterrupt:
        pass
