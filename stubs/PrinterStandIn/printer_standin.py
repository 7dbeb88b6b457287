#!/usr/bin/env python3
"""Stand-in for the store's network printer (ESC/POS over TCP 9100, as ZALVALIN.POS.Printer's POSPrinter drives it).

It keeps the bytes of each connection (one printed slip), appended to the file given as the argument, and shows
each slip on the console with its ESC/POS commands spelled out (<ESC>, <GS>, other control bytes in hex).
Usage: python3 stubs/PrinterStandIn/printer_standin.py FILE [--host 127.0.0.1] [--port 9100]
"""
import argparse
import socketserver

NAMES = {0x1B: '<ESC>', 0x1D: '<GS>', 0x0A: '\n'}


def readable(data):
    return ''.join(NAMES.get(b, chr(b) if 32 <= b < 127 else f'<{b:02X}>') for b in data)


class Slip(socketserver.StreamRequestHandler):
    def handle(self):
        data = self.rfile.read()  # POSPrinter closes the connection after the slip
        with open(self.server.path, 'ab') as kept:
            kept.write(data)
        print(f'--- slip of {len(data)} bytes from {self.client_address[0]}\n{readable(data)}', flush=True)


if __name__ == '__main__':
    args = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    args.add_argument('file', help='the file the received bytes are appended to')
    args.add_argument('--host', default='127.0.0.1')
    args.add_argument('--port', type=int, default=9100)
    options = args.parse_args()
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    with socketserver.ThreadingTCPServer((options.host, options.port), Slip) as server:
        server.path = options.file
        print(f'Printer stand-in on {options.host}:{options.port}, keeping the bytes in {options.file}', flush=True)
        server.serve_forever()
