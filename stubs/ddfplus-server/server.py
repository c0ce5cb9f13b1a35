#!/usr/bin/env python3
"""Stand-in for the vendor's ddfplus feed and history servers, on loopback.

Feed (TCP, --feed-port): the client sends "LOGIN user password" and gets "OK" or "DENIED";
then "SUBSCRIBE sym1,sym2" sends a timestamp line, then the quote (Q), book quote (B) and
message (M) rows of data/feed.csv for those symbols, then a timestamp line every second.
History (HTTP, --history-port): GET /history?kind=minute|nearby|eod|tick&symbol=&start=&end=
&interval=&type=&format=csv|xml&username=&password= answers from data/*.csv.
"""
import argparse, csv, datetime, gzip, os, socketserver, threading, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'data')


def rows(name):
    with open(os.path.join(DATA, name), newline='') as f:
        return [r for r in csv.reader(f) if r and not r[0].startswith('#')]


def table(name):
    with open(os.path.join(DATA, name), newline='') as f:
        return list(csv.DictReader(f))


def allowed(user, password):
    return any(u['username'] == user and u['password'] == password for u in table('users.csv'))


def now():
    return datetime.datetime.now().strftime('%Y-%m-%dT%H:%M:%S')


class Feed(socketserver.StreamRequestHandler):
    def send(self, line):
        self.wfile.write((line + '\n').encode('ascii'))

    def handle(self):
        words = self.rfile.readline().decode('ascii').split()
        if len(words) != 3 or words[0] != 'LOGIN' or not allowed(words[1], words[2]):
            self.send('DENIED')
            return
        self.send('OK')
        stop = threading.Event()
        threading.Thread(target=self.ticker, args=(stop,), daemon=True).start()
        try:
            for line in self.rfile:
                words = line.decode('ascii').split()
                if words and words[0] == 'SUBSCRIBE':
                    self.subscribe(set(words[1].split(',')) if len(words) > 1 else set())
        finally:
            stop.set()

    def subscribe(self, symbols):
        self.send('T|' + now())
        time.sleep(0.3)
        for row in rows('feed.csv'):
            if row[0] == 'M':
                self.send('M|' + row[1])
            elif row[1] in symbols:
                self.send('|'.join(row + [now()]))

    def ticker(self, stop):
        while not stop.wait(1):
            try:
                self.send('T|' + now())
            except OSError:
                return


def parse_time(text):
    return datetime.datetime.strptime(text, '%Y%m%d%H%M%S')


def in_range(bars, start, end):
    return [b for b in bars if start <= b['timestamp'] <= end]


def bars(name, symbol, stamp):
    out = []
    for r in table(name):
        if r['symbol'] == symbol:
            out.append({'timestamp': datetime.datetime.strptime(r['timestamp'], stamp), 'open': float(r['open']),
                        'high': float(r['high']), 'low': float(r['low']), 'close': float(r['close']),
                        'volume': int(r['volume'])})
    return sorted(out, key=lambda b: b['timestamp'])


def nearby(root, day):
    """The contract of the root with the earliest expiry on or after the day."""
    contracts = sorted((c['expiry'], c['symbol']) for c in table('contracts.csv') if c['root'] == root)
    return next((s for e, s in contracts if e >= day.strftime('%Y-%m-%d')), None)


def group(bars, key):
    """Bars of the same key (the start of their interval) merged into one bar stamped with that key."""
    out = []
    for b in bars:
        k = key(b['timestamp'])
        if out and out[-1]['timestamp'] == k:
            g = out[-1]
            g['high'], g['low'] = max(g['high'], b['high']), min(g['low'], b['low'])
            g['close'], g['volume'] = b['close'], g['volume'] + b['volume']
        else:
            out.append(dict(b, timestamp=k))
    return out


def answer(q):
    kind, symbol = q['kind'], q['symbol']
    start, end = parse_time(q['start']), parse_time(q['end'])
    if kind in ('minute', 'nearby'):
        if kind == 'nearby':
            symbol = nearby(symbol, start)
        interval = max(1, int(q.get('interval', '1')))
        midnight = lambda t: datetime.datetime.combine(t.date(), datetime.time())
        return group(in_range(bars('minutes.csv', symbol, '%Y-%m-%d %H:%M'), start, end), lambda t: midnight(t) +
                     datetime.timedelta(minutes=(t.hour * 60 + t.minute) // interval * interval))
    if kind == 'eod':
        kind = q['type']
        if kind.startswith('FUTURES_'):
            root = symbol[:-3]
            daily = [b for c in {c['symbol'] for c in table('contracts.csv') if c['root'] == root}
                     for b in bars('daily.csv', c, '%Y-%m-%d') if nearby(root, b['timestamp']) == c]
            daily.sort(key=lambda b: b['timestamp'])
        else:
            daily = bars('daily.csv', symbol, '%Y-%m-%d')
        daily = in_range(daily, start, end)
        if kind.endswith('WEEKLY'):
            return group(daily, lambda t: t - datetime.timedelta(days=t.weekday()))
        if kind.endswith('MONTHLY'):
            return group(daily, lambda t: t.replace(day=1))
        return daily
    if kind == 'tick':
        return [{'timestamp': datetime.datetime.strptime(r['timestamp'], '%Y-%m-%d %H:%M:%S'), 'price': float(r['price']),
                 'size': int(r['size'])} for r in table('ticks.csv') if r['symbol'] == symbol
                and start <= datetime.datetime.strptime(r['timestamp'], '%Y-%m-%d %H:%M:%S') <= end]
    raise ValueError('unknown kind ' + kind)


def render(records, fmt):
    def text(v):
        return v.strftime('%Y-%m-%dT%H:%M:%S') if isinstance(v, datetime.datetime) else str(v)
    if fmt == 'xml':
        return '<records>' + ''.join('<record ' + ' '.join('%s="%s"' % (k, text(v)) for k, v in r.items()) + '/>'
                                     for r in records) + '</records>'
    names = list(records[0]) if records else ['timestamp', 'open', 'high', 'low', 'close', 'volume']
    return '\n'.join([','.join(names)] + [','.join(text(r[n]) for n in names) for r in records]) + '\n'


class History(BaseHTTPRequestHandler):
    def do_GET(self):
        q = {k: v[0] for k, v in parse_qs(urlparse(self.path).query).items()}
        if not allowed(q.get('username'), q.get('password')):
            self.send_error(403, 'Login refused')
            return
        try:
            body = render(answer(q), q.get('format', 'csv')).encode()
        except (KeyError, ValueError) as e:
            self.send_error(400, str(e))
            return
        self.send_response(200)
        if 'gzip' in self.headers.get('Accept-Encoding', ''):
            body = gzip.compress(body)
            self.send_header('Content-Encoding', 'gzip')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


def main():
    p = argparse.ArgumentParser()
    p.add_argument('--feed-port', type=int, default=7500)
    p.add_argument('--history-port', type=int, default=7580)
    a = p.parse_args()
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer.daemon_threads = True
    feed = socketserver.ThreadingTCPServer(('127.0.0.1', a.feed_port), Feed)
    threading.Thread(target=feed.serve_forever, daemon=True).start()
    print('ddfplus-server: feed on 127.0.0.1:%d, history on http://127.0.0.1:%d/' % (a.feed_port, a.history_port), flush=True)
    ThreadingHTTPServer(('127.0.0.1', a.history_port), History).serve_forever()


if __name__ == '__main__':
    main()
