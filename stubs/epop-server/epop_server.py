#!/usr/bin/env python3
"""Stand-in for the remote collection server of the ePOP transmission client (Quatevia.ePOP3).

Listens on 127.0.0.1 and stores every file it receives under DIR/<user>/<name>.
Line protocol (one command a line, CRLF): greeting "+OK", USER u, PASS p, STOR name size followed by
exactly size bytes, QUIT; each answer is "+OK ..." or "-ERR message".
Usage: epop_server.py --dir DIR [--port 3358] [--user U --password P]
Port 0 picks a free port; the chosen port is printed as "LISTENING <port>" on the first line.
With --user/--password only that account is accepted.
"""
import argparse, os, socketserver, sys


class Handler(socketserver.StreamRequestHandler):
    def answer(self, text):
        self.wfile.write((text + "\r\n").encode("utf-8"))
        self.wfile.flush()

    def handle(self):
        args = self.server.args
        user = None
        logged = False
        self.answer("+OK ePOP ready")
        while True:
            line = self.rfile.readline()
            if not line:
                return
            parts = line.decode("utf-8").rstrip("\r\n").split(" ")
            cmd = parts[0].upper()
            if cmd == "USER" and len(parts) == 2 and parts[1]:
                user = parts[1]
                self.answer("+OK")
            elif cmd == "PASS" and user is not None:
                pwd = " ".join(parts[1:])
                if args.user is not None and (user != args.user or pwd != args.password):
                    self.answer("-ERR identification refusee")
                    return
                logged = True
                self.answer("+OK")
            elif cmd == "STOR" and logged and len(parts) == 3 and parts[2].isdigit():
                name = os.path.basename(parts[1])
                size = int(parts[2])
                data = self.rfile.read(size)
                if len(data) != size:
                    return
                folder = os.path.join(args.dir, user)
                os.makedirs(folder, exist_ok=True)
                with open(os.path.join(folder, name), "wb") as f:
                    f.write(data)
                self.answer("+OK %d octets recus" % size)
            elif cmd == "QUIT":
                self.answer("+OK")
                return
            else:
                self.answer("-ERR commande inattendue")


def main():
    p = argparse.ArgumentParser()
    p.add_argument("--dir", required=True)
    p.add_argument("--port", type=int, default=3358)
    p.add_argument("--user")
    p.add_argument("--password", default="")
    args = p.parse_args()
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    with socketserver.ThreadingTCPServer(("127.0.0.1", args.port), Handler) as srv:
        srv.args = args
        print("LISTENING %d" % srv.server_address[1], flush=True)
        srv.serve_forever()


if __name__ == "__main__":
    main()
