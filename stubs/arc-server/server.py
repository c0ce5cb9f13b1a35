#!/usr/bin/env python3
"""Stand-in for the ARC research web service, on loopback.

Answers the SOAP 1.1 calls of SeldaNex's ARCService proxy (POST /ARCService.asmx, namespace
http://tempuri.org/) from the data file data.json (or the file given with --data): users with
passwords and entitlements, alerts, calendar items, reports, daily messages and daily report summaries.
"""
import argparse, datetime, json, os, xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

NS = 'http://tempuri.org/'
DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'data.json')


def when(text):
    """An xs:dateTime or date, to the second, with any offset left aside."""
    return datetime.datetime.fromisoformat(text[:19]) if len(text) >= 19 else datetime.datetime.fromisoformat(text[:10])


def elements(tag, values):
    return ''.join('<%s>%s</%s>' % (tag, escape(str(v)), tag) for v in values)


def record(tag, item, fields):
    return '<%s>%s</%s>' % (tag, ''.join(elements(f, [item.get(f, '')]) for f in fields), tag)


def user(data, a):
    return next((u for u in data['users'] if u['name'] == a['username'] and u['password'] == a['password']), None)


def day_range(a):
    return when(a['fromDate']), when(a['toDate'])


def content_of(report):
    return elements('Content', [report['Content']]) if report else ''


def call(method, a, data):
    """The result of one call: a string, or the XML of the child elements of an XmlNode result."""
    if method == 'authenticateUserForModule':
        u = user(data, a)
        return ','.join(u['entitlements']) if u else ''
    if method == 'getEntitlementsForUserForModule':
        u = user(data, a)
        return elements('Entitlement', u['entitlements'] if u else [])
    if method == 'getAllReportTypes':
        return ''.join(record('ReportType', t, ['Type', 'TypeID']) for t in data['reportTypes'])
    if method == 'getAllCalendarLocales':
        return elements('Locale', ['All'] + sorted({c['Locale'] for c in data['calendar']}))
    if method == 'getAllCalendarCategories':
        return elements('Category', ['All'] + sorted({c['Category'] for c in data['calendar']}))
    if method == 'getAlertsByDate':
        start, end = day_range(a)
        epoch = lambda t: (t - datetime.datetime(1970, 1, 1)).total_seconds()
        alerts = [dict(x, Date=(datetime.datetime(1970, 1, 1) + datetime.timedelta(seconds=x['timestamp'])).isoformat()) for x in data['alerts']
                  if epoch(start) <= x['timestamp'] <= epoch(end)]
        return ''.join(record('Alert', x, ['Date', 'timestamp', 'CleanText', 'Content']) for x in alerts)
    if method == 'getLastActionMessageForDate':
        day = when(a['date']).date().isoformat()
        found = [m for m in data['dailyMessages'] if m['Date'] == day]
        parts = ['Bullets', 'Alerts', 'Report', 'FxOvernight', 'OpeningAction', 'FixedOvernight']
        return ''.join(elements(p, [found[-1][p]]) for p in parts) if found else ''
    if method == 'getCalendarItemsByDate':
        start, end = day_range(a)
        items = [c for c in data['calendar'] if start <= when(c['Date']) <= end
                 and a.get('locale', '') in ('', c['Locale']) and a.get('category', '') in ('', c['Category'])]
        return ''.join(record('Calendar', c, ['Date', 'Locale', 'Name', 'Period', 'Forecast', 'Median', 'Last',
                                              'AEForecast', 'SourceLink', 'InternalLink']) for c in items)
    if method == 'getReportListByNameAndDate':
        start, end = day_range(a)
        reports = [r for r in data['reports'] if r['Type'] == a['reportName'] and start.date() <= when(r['Date']).date() <= end.date()]
        return ''.join(record('Report', r, ['Date', 'Title', 'ReportID', 'Abstract']) for r in reports)
    if method == 'getActionReportByreportIDAndDate':
        return content_of(next((r for r in data['reports'] if str(r['ReportID']) == a['reportID']), None))
    if method == 'getActionReportByreportNameIDAndDate':
        day = when(a['date']).date()
        named = [r for r in data['reports'] if r['Name'] == a['reportName'] and when(r['Date']).date() <= day]
        return content_of(max(named, key=lambda r: r['Date']) if named else None)
    if method == 'getActionMessageReportSummaryByDate':
        start, end = day_range(a)
        rows = [d for d in data['dailyReports'] if start <= when(d['Date']) <= end]
        return '<html><body>%s</body></html>' % ''.join('<h3>%s</h3>%s' % (d['Date'], d['Summary']) for d in rows)
    if method == 'makeHTMLForReport':
        return '<html><head><title>%s</title></head><body>%s</body></html>' % (escape(a['reportName']), a['content'])
    raise KeyError(method)


class Service(BaseHTTPRequestHandler):
    data_file = DATA

    def do_POST(self):
        body = ET.fromstring(self.rfile.read(int(self.headers['Content-Length'])))
        request = next(iter(body.find('{http://schemas.xmlsoap.org/soap/envelope/}Body')))
        method = request.tag.split('}')[1]
        args = {child.tag.split('}')[-1]: child.text or '' for child in request}
        with open(self.data_file) as f:
            data = json.load(f)
        try:
            result = call(method, args, data)
        except KeyError as e:
            return self.reply(500, '<soap:Fault><faultcode>soap:Client</faultcode><faultstring>%s</faultstring></soap:Fault>' % escape(str(e)))
        if method in ('authenticateUserForModule', 'getActionMessageReportSummaryByDate', 'makeHTMLForReport'):
            result = escape(result)
        else:
            result = '<Result xmlns="">%s</Result>' % result  # an XmlNode result is the one element inside <...Result>
        self.reply(200, '<%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse>' % (method, NS, method, result, method, method))

    def reply(self, status, inner):
        out = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
               '<soap:Body>%s</soap:Body></soap:Envelope>' % inner).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(out)))
        self.end_headers()
        self.wfile.write(out)

    def log_message(self, *args):
        pass


def main():
    p = argparse.ArgumentParser()
    p.add_argument('--port', type=int, default=8090)
    p.add_argument('--data', default=DATA)
    a = p.parse_args()
    Service.data_file = a.data
    print('arc-server: http://127.0.0.1:%d/ARCService.asmx, data %s' % (a.port, a.data), flush=True)
    ThreadingHTTPServer(('127.0.0.1', a.port), Service).serve_forever()


if __name__ == '__main__':
    main()
