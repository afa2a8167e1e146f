#!/usr/bin/env python3
"""Stand-in for the BHT terminal, on the cable's other end (/tmp/ttyBHT).

It keeps its files in a folder of its own and speaks the protocol that
002_EzAdTrans/src/PacketAPI.cs describes at its top:
  normal mode:    sends the start packet with the count of its files, reads the
                  4-character answer; on "0000" confirms with "01"+"0000" and
                  sends each file by YMODEM (lrzsz's sb), then serves the PC's
                  commands: time requests, files sent to it (rb), delete,
                  rename and keep-alive, asking again ("0013") for a packet it
                  cannot read. Any other answer is printed and it exits 1.
  auto-port mode: sends only start packets, once a second, until one is
                  answered, prints the answer and exits.
Usage: bht_terminal.py [--port /tmp/ttyBHT] [--auto] FOLDER
"""
import argparse
import os
import select
import subprocess
import sys
import termios
import time

STX = 0x02


class Line:
    """One end of the cable: framed packets STX + 4-digit length + body."""

    def __init__(self, path):
        self.fd = os.open(path, os.O_RDWR | os.O_NOCTTY)
        # drop what an earlier session left unread on the line
        termios.tcflush(self.fd, termios.TCIFLUSH)

    def send(self, body):
        data = bytes([STX]) + ('%04d' % len(body)).encode('ascii') + body.encode('ascii')
        os.write(self.fd, data)
        log('>> ' + body)

    def _byte(self, deadline):
        wait = None if deadline is None else max(0.0, deadline - time.time())
        ready, _, _ = select.select([self.fd], [], [], wait)
        if not ready:
            return None
        return os.read(self.fd, 1)[0]

    def read_packet(self, timeout=None):
        """The next packet's body (None on timeout); bytes before an STX are skipped."""
        deadline = None if timeout is None else time.time() + timeout
        while True:
            b = self._byte(deadline)
            if b is None:
                return None
            if b != STX:
                continue
            digits = bytearray()
            while len(digits) < 4:
                b = self._byte(deadline)
                if b is None:
                    return None
                digits.append(b)
            if not digits.isdigit():
                continue
            body = bytearray()
            while len(body) < int(digits):
                b = self._byte(deadline)
                if b is None:
                    return None
                body.append(b)
            text = body.decode('ascii', 'replace')
            log('<< ' + text)
            return text


def log(text):
    print(text, flush=True)


def valid_name(name):
    return 0 < len(name) <= 12 and name.isascii() and name.isprintable() and '/' not in name and name not in ('.', '..')


def times(path):
    """Creation and last write time as yyyyMMddHHmmss (creation: the earlier of ctime and mtime)."""
    st = os.stat(path)
    fmt = '%Y%m%d%H%M%S'
    return (time.strftime(fmt, time.localtime(min(st.st_ctime, st.st_mtime)))
            + time.strftime(fmt, time.localtime(st.st_mtime)))


def ymodem(line, args, folder):
    env = dict(os.environ, LD_PRELOAD=os.path.join(os.path.dirname(os.path.abspath(__file__)), 'ptyioctl.so'))
    result = subprocess.run(args, cwd=folder, env=env, stdin=line.fd, stdout=line.fd, stderr=subprocess.DEVNULL)
    log('ymodem %s: %d' % (' '.join(args), result.returncode))
    return result.returncode


def start_packet(folder):
    files = sorted(f for f in os.listdir(folder) if os.path.isfile(os.path.join(folder, f)))
    settings = [f for f in files if f.upper().endswith(('.04D', '.04P'))]
    others = [f for f in files if f not in settings]
    return '00%04d%04d' % (len(others), len(settings)), others + settings


def auto_port(line, folder):
    body, _ = start_packet(folder)
    while True:
        line.send(body)
        answer = line.read_packet(1.0)
        if answer is not None and answer.startswith('01'):
            print('answer: ' + answer[2:6], flush=True)
            return 0


def sync_start(line, folder):
    body, files = start_packet(folder)
    while True:
        line.send(body)
        answer = line.read_packet(5.0)
        if answer is not None and answer.startswith('01'):
            break
    print('answer: ' + answer[2:6], flush=True)
    if answer[2:6] != '0000':
        return False
    line.send('010000')
    for name in files:
        ymodem(line, ['sb', '--ymodem', name], folder)
    return True


def serve(line, folder):
    while True:
        body = line.read_packet()
        code, arg = body[:2], body[2:]
        path = os.path.join(folder, arg)
        if code == '02' and valid_name(arg):
            line.send('020000')
            ymodem(line, ['rb', '--ymodem', '-y'], folder)
        elif code == '03' and valid_name(arg):
            if os.path.isfile(path):
                os.remove(path)
                line.send('030000')
            else:
                line.send('030022')
        elif code == '04' and len(arg) > 12 and valid_name(arg[:12].rstrip()) and valid_name(arg[12:]):
            old, new = os.path.join(folder, arg[:12].rstrip()), os.path.join(folder, arg[12:])
            if os.path.isfile(old):
                os.replace(old, new)
                line.send('040000' + times(new))
            else:
                line.send('040022')
        elif code == '05' and valid_name(arg):
            line.send('050000' + times(path) if os.path.isfile(path) else '050022')
        elif code == '06' and arg == '':
            line.send('060000')
        else:
            # a packet it cannot read: ask for it again
            line.send((code if len(code) == 2 and code.isdigit() else '00') + '0013')


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument('--port', default='/tmp/ttyBHT')
    parser.add_argument('--auto', action='store_true')
    parser.add_argument('folder')
    args = parser.parse_args()
    os.makedirs(args.folder, exist_ok=True)
    line = Line(args.port)
    if args.auto:
        return auto_port(line, args.folder)
    if not sync_start(line, args.folder):
        return 1
    serve(line, args.folder)


if __name__ == '__main__':
    sys.exit(main())
