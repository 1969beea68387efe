#!/usr/bin/env python3
"""Stand-in for the AM43 digitizer, which this machine lacks.

It opens a pseudo-terminal, keeps its master side open all its life, and links the slave to
/dev/ttyUSB43 (or the path given as the first argument), a name that Mono's
SerialPort.GetPortNames() lists. It takes the AM43 Updating Utility's commands ("@" and a letter;
one digit more after B, I, T and E; four characters more after N), keeps the device's settings,
answers "@H" with its query lines, sends a data line every second after "@R" until "@S", and
sends none in bootload mode ("@*" until "@>"). Talk Test lines ("$...\\r\\n") are taken and
ignored. Each command it takes is printed on standard output.
"""
import os
import pty
import select
import signal
import sys
import time
import tty

HIGH_BAUDS = ["4800", "9600", "19200", "38400"]
IN1_BAUDS = ["4800", "9600"]
ARGUMENTS = {"B": 1, "I": 1, "T": 1, "E": 1, "N": 4}


class AM43:
    def __init__(self):
        self.serial = "1234"
        self.high = 3
        self.in1 = 0
        self.out_talk = False
        self.error_reporting = True
        self.sending = False
        self.bootload = False
        self.sample = 0

    def query(self):
        return ("AM43 Digitizer (%s) v1.02\r\n" % self.serial
                + "HIGH baud %s\r\n" % HIGH_BAUDS[self.high]
                + "IN1 baud %s\r\n" % IN1_BAUDS[self.in1]
                + "OUT talk %s\r\n" % ("Enabled" if self.out_talk else "Disabled")
                + "Error reporting %s\r\n" % ("ON" if self.error_reporting else "OFF")
                + "**USER settings\r\n"
                + "HIGH baud: @B0 4800, @B1 9600, @B2 19200, @B3 38400. IN1 baud: @I0 4800, @I1 9600. "
                + "OUT talk: @T0 Enabled, @T1 Disabled. Error reporting: @E1 ON, @E0 OFF.\r\n")

    def take(self, command):
        """Acts on one command and returns the text to answer with."""
        letter, argument = command[1], command[2:]
        if letter == "H":
            return self.query()
        if letter == "N":
            self.serial = argument
        elif letter == "B" and argument in "0123":
            self.high = int(argument)
        elif letter == "I" and argument in "01":
            self.in1 = int(argument)
        elif letter == "T":
            self.out_talk = argument == "0"
        elif letter == "E":
            self.error_reporting = argument == "1"
        elif letter == "R":
            self.sending = True
        elif letter == "S":
            self.sending = False
        elif letter == "*":
            self.bootload = True
        elif letter == ">":
            self.bootload = False
        return ""

    def data_line(self):
        self.sample += 1
        return "DATA %06d %06d\r\n" % (self.sample, (self.sample * 37) % 1000000)


def commands(buffer):
    """Splits the complete commands off the front of buffer; returns them and what is left."""
    found = []
    while buffer:
        if buffer[0] == "$":
            end = buffer.find("\r\n")
            if end < 0:
                break
            found.append(buffer[:end])
            buffer = buffer[end + 2:]
        elif buffer[0] == "@":
            if len(buffer) < 2:
                break
            length = 2 + ARGUMENTS.get(buffer[1], 0)
            if len(buffer) < length:
                break
            found.append(buffer[:length])
            buffer = buffer[length:]
        else:
            buffer = buffer[1:]
    return found, buffer


def main():
    link = sys.argv[1] if len(sys.argv) > 1 else "/dev/ttyUSB43"
    master, slave = pty.openpty()
    tty.setraw(slave)
    os.set_blocking(master, False)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("AM43 stand-in on %s (%s)" % (link, os.ttyname(slave)), flush=True)

    device = AM43()
    buffer = ""
    next_line = time.monotonic() + 1

    def send(text):
        try:
            os.write(master, text.encode("ascii"))
        except (BlockingIOError, OSError):
            pass  # nobody reads the port now: the text is lost, as on a real line

    try:
        while True:
            readable, _, _ = select.select([master], [], [], max(0, next_line - time.monotonic()))
            if readable:
                try:
                    buffer += os.read(master, 1024).decode("ascii", "replace")
                except (BlockingIOError, OSError):
                    time.sleep(0.05)
                found, buffer = commands(buffer)
                for command in found:
                    print("took " + command, flush=True)
                    if command.startswith("@"):
                        send(device.take(command))
            if time.monotonic() >= next_line:
                next_line = time.monotonic() + 1
                if device.sending and not device.bootload:
                    send(device.data_line())
    finally:
        if os.path.islink(link):
            os.remove(link)


if __name__ == "__main__":
    main()
