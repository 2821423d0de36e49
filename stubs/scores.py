#!/usr/bin/env python3
"""A plain stand-in for the game's scores server, not the real one: sessions, the round's question,
the scores sent and hof.py's leaderboard, all kept in memory. The game reaches it as its proxy
(http_proxy=http://127.0.0.1:PORT), so its http://scores.example/ addresses stay as they are.
Start: python3 stubs/scores.py PORT (0 takes a free one); it prints the port it listens on."""
import random
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

# The question, four answers and the right one's number.
QUESTIONS = [
    ["Mi Magyarország fővárosa?", "Debrecen", "Szeged", "Pécs", "Budapest", "4"],
    ["Hány perc van egy órában?", "30", "60", "90", "100", "2"],
    ["Melyik bolygó van a legközelebb a Naphoz?", "Merkúr", "Vénusz", "Föld", "Mars", "1"],
    ["Hány lába van a póknak?", "4", "6", "8", "10", "3"],
]
QUESTION = random.choice(QUESTIONS)  # the round's question
sessions = {}  # session id -> {"pt": score sent, "pn": name}


class Scores(BaseHTTPRequestHandler):
    def do_GET(self):
        self.answer(parse_qs(urlsplit(self.path).query))

    def do_POST(self):
        self.answer(parse_qs(self.rfile.read(int(self.headers["Content-Length"])).decode()))

    def answer(self, form):
        page = urlsplit(self.path).path
        field = {name: values[0] for name, values in form.items()}
        if page == "/q.py":
            lines = QUESTION
        elif page == "/pt.py":
            sessions[field["ssid"]]["pt"] = int(field["pt"])
            lines = []
        elif page == "/hof.py":
            me = sessions[field["ssid"]]
            me["pn"] = field["pn"]
            board = sorted((s for s in sessions.values() if "pn" in s and "pt" in s), key=lambda s: -s["pt"])
            lines = ["%d|%d|%s" % (board.index(me) + 1, me["pt"], board[0]["pn"])]
            lines += ["%s|%d" % (s["pn"], s["pt"]) for s in board[:19]]
        else:
            sid = str(len(sessions) + 1)
            sessions[sid] = {}
            lines = [sid]
        body = "\n".join(lines).encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


server = HTTPServer(("127.0.0.1", int(sys.argv[1])), Scores)
print(server.server_address[1], flush=True)
server.serve_forever()
