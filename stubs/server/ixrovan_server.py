#!/usr/bin/env python3
"""Stand-in for the IxroVan sync server that QuateVo handhelds register with, download their
client's data from, and upload their work to (the contract QuateVo's gateway code uses).

It keeps its own SQLite data, made at first start from schema.sql and seed.sql beside this file,
and serves on this machine over HTTPS (port 443, and plain HTTP on port 80 for the client's port
checks), with a certificate for localhost signed by a CA that it makes (in --certs) and adds to the
machine's trust store at first start. Point the client at it with QUATEVO_SYNC_HOST=localhost.

    python3 stubs/server/ixrovan_server.py [--data DIR] [--certs DIR] [--port 443] [--http-port 80]

The clients it serves grant no licence to add assets or documents.
"""
import argparse
import base64
import hashlib
import io
import json
import os
import shutil
import sqlite3
import ssl
import subprocess
import tempfile
import threading
import zipfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
PATH = '/seam/resource/rest/v7/sync/'
TRUSTED_CA = '/usr/local/share/ca-certificates/quatevo-standin-ca.crt'
LOCK = threading.Lock()

# What ixrovan.dat holds of the clients in the temporary table 'chosen', table by table.
DOWNLOAD = [
    ('client', 'SELECT id, name, 0, 0 FROM client WHERE id IN (SELECT id FROM chosen)'),
    ('user', 'SELECT userid, userName, password, firstName, lastName FROM user WHERE client_id IN (SELECT id FROM chosen)'),
    ('extrausersyncinfo', 'SELECT e.* FROM extrausersyncinfo e JOIN user u ON u.userid = e.user_id WHERE u.client_id IN (SELECT id FROM chosen)'),
    ('userrolemcs', 'SELECT r.* FROM userrolemcs r JOIN user u ON u.userid = r.user_id WHERE u.client_id IN (SELECT id FROM chosen)'),
    ('userrolelocation', 'SELECT r.* FROM userrolelocation r JOIN user u ON u.userid = r.user_id WHERE u.client_id IN (SELECT id FROM chosen)'),
    ('location', 'SELECT * FROM location WHERE client_id IN (SELECT id FROM chosen)'),
    ('assettype', 'SELECT id, aname, assettypedescription FROM assettype WHERE client_id IN (SELECT id FROM chosen)'),
    ('asset', 'SELECT a.* FROM asset a JOIN location l ON l.id = a.location_id WHERE l.client_id IN (SELECT id FROM chosen)'),
    ('assetattributedefinition', 'SELECT d.* FROM assetattributedefinition d JOIN assettype t ON t.id = d.assettype_id WHERE t.client_id IN (SELECT id FROM chosen)'),
    ('fixedchoiceassetattributedef', 'SELECT f.* FROM fixedchoiceassetattributedef f JOIN assetattributedefinition d ON d.id = f.id JOIN assettype t ON t.id = d.assettype_id WHERE t.client_id IN (SELECT id FROM chosen)'),
    ('simpleassetattributedefnition', 'SELECT s.* FROM simpleassetattributedefnition s JOIN assetattributedefinition d ON d.id = s.id JOIN assettype t ON t.id = d.assettype_id WHERE t.client_id IN (SELECT id FROM chosen)'),
    ('assetattributedetail', 'SELECT v.* FROM assetattributedetail v JOIN asset a ON a.id = v.asset_id JOIN location l ON l.id = a.location_id WHERE l.client_id IN (SELECT id FROM chosen)'),
    ('test', 'SELECT x.* FROM test x JOIN assettype t ON t.id = x.assettype_id WHERE t.client_id IN (SELECT id FROM chosen)'),
    ('computationtesttype', 'SELECT c.* FROM computationtesttype c JOIN test x ON x.id = c.id JOIN assettype t ON t.id = x.assettype_id WHERE t.client_id IN (SELECT id FROM chosen)'),
    ('numbertesttype', 'SELECT n.* FROM numbertesttype n JOIN test x ON x.id = n.id JOIN assettype t ON t.id = x.assettype_id WHERE t.client_id IN (SELECT id FROM chosen)'),
    ('texttesttype', 'SELECT c.* FROM texttesttype c JOIN test x ON x.id = c.id JOIN assettype t ON t.id = x.assettype_id WHERE t.client_id IN (SELECT id FROM chosen)'),
    ('optiongroup', 'SELECT o.* FROM optiongroup o JOIN test x ON x.id = o.test_id JOIN assettype t ON t.id = x.assettype_id WHERE t.client_id IN (SELECT id FROM chosen)'),
    ('testschedule', 'SELECT s.* FROM testschedule s JOIN asset a ON a.id = s.asset_id JOIN location l ON l.id = a.location_id WHERE l.client_id IN (SELECT id FROM chosen)'),
    ('autonote', 'SELECT id, note FROM autonote WHERE client_id IN (SELECT id FROM chosen)'),
]


def connect(data_dir):
    path = os.path.join(data_dir, 'server.db')
    fresh = not os.path.exists(path)
    db = sqlite3.connect(path)
    db.row_factory = sqlite3.Row
    if fresh:
        for name in ('schema.sql', 'seed.sql'):
            with open(os.path.join(HERE, name)) as f:
                db.executescript(f.read())
        db.commit()
    return db


def reply(code, message):
    return {'response': code, 'message': message}


def register(db, req):
    """registerHandheld: the code and the user's credentials are checked, the handheld recorded."""
    code = req.get('registrationCode') or ''
    if db.execute('SELECT 1 FROM client WHERE registrationCode = ?', (code,)).fetchone() is None:
        return reply('INVALID_REGCODE', 'The registration code is not known.')
    password = hashlib.md5((req.get('password') or '').encode('utf-8')).hexdigest()
    user = db.execute('SELECT u.userid FROM user u JOIN client c ON c.id = u.client_id '
                      'WHERE c.registrationCode = ? AND lower(u.userName) = lower(?) AND u.password = ?',
                      (code, req.get('userName') or '', password)).fetchone()
    if user is None:
        return reply('INVALID_LOGIN', 'The user name or password is wrong.')
    if db.execute('SELECT 1 FROM handheld WHERE handheldID = ?', (req.get('handheldID'),)).fetchone():
        return reply('ALREADY_REGISTERED', 'This handheld is already registered.')
    db.execute("INSERT INTO handheld VALUES (?, ?, ?, ?, datetime('now'))",
               (req.get('handheldID'), req.get('handheldFriendlyName'), code, user['userid']))
    db.commit()
    return reply('REG_OK', 'Registered')


def allowed_clients(db, handheld_id):
    """The ids of the clients a registered handheld may load; None for an unknown handheld."""
    row = db.execute('SELECT registrationCode FROM handheld WHERE handheldID = ?', (handheld_id,)).fetchone()
    if row is None:
        return None
    return [r['id'] for r in db.execute('SELECT id FROM client WHERE registrationCode = ? ORDER BY id', (row[0],))]


def download(db, req, data_dir):
    """dataSyncRawZip: a zip holding ixrovan.dat for the chosen client, or all the handheld's."""
    clients = allowed_clients(db, req.get('handheldID'))
    if not clients:
        return None
    if req.get('clientId'):
        if int(req['clientId']) not in clients:
            return None
        clients = [int(req['clientId'])]
    work = tempfile.mkdtemp()
    try:
        path = os.path.join(work, 'ixrovan.dat')
        out = sqlite3.connect(path)
        with open(os.path.join(HERE, 'ixrovan.sql')) as f:
            out.executescript(f.read())
        out.execute('ATTACH DATABASE ? AS server', (os.path.join(data_dir, 'server.db'),))
        out.execute('CREATE TEMP TABLE chosen (id BIGINT)')
        out.executemany('INSERT INTO chosen VALUES (?)', [(c,) for c in clients])
        for table, select in DOWNLOAD:
            select = select.replace(' FROM ', ' FROM server.').replace(' JOIN ', ' JOIN server.').replace('server.chosen', 'chosen')
            out.execute('INSERT INTO main.%s %s' % (table, select))
        out.commit()
        out.close()
        buf = io.BytesIO()
        with zipfile.ZipFile(buf, 'w', zipfile.ZIP_DEFLATED) as z:
            z.write(path, 'ixrovan.dat')
        return buf.getvalue()
    finally:
        shutil.rmtree(work)


def mapped(db, uuid):
    row = db.execute('SELECT server_id FROM upload WHERE uuid = ?', (uuid,)).fetchone() if uuid else None
    return row[0] if row else None


def remember(db, uuid, kind, server_id):
    db.execute('INSERT OR REPLACE INTO upload VALUES (?, ?, ?)', (uuid, kind, server_id))


def store_locations(db, rows, client_id):
    """New locations get server ids; a parent made on the handheld is found by its upload uuid."""
    pending = list(rows)
    while pending:
        left = []
        for r in pending:
            parent = r['parentLocation_id']
            if parent is None and r['newParentLocation']:
                parent = mapped(db, r['newParentLocation'])
                if parent is None:
                    left.append(r)
                    continue
            values = (r['name'], parent, r['healthAndSafetyRisks'], client_id, r['riskRating'], r['locationTypeText'])
            existing = mapped(db, r['uuid'])
            if existing is None:
                cur = db.execute('INSERT INTO location (name, parentLocation_id, healthAndSafetyRisks, client_id, riskRating, locationTypeText) '
                                 'VALUES (?, ?, ?, ?, ?, ?)', values)
                remember(db, r['uuid'], 'location', cur.lastrowid)
            else:
                db.execute('UPDATE location SET name = ?, parentLocation_id = ?, healthAndSafetyRisks = ?, client_id = ?, '
                           'riskRating = ?, locationTypeText = ? WHERE id = ?', values + (existing,))
        if len(left) == len(pending):
            break  # parents that never came
        pending = left


def store_assets(db, rows):
    """Assets with a handheld id (negative) are new; a replaced asset (oldassetid) is retired."""
    for r in rows:
        location = r['location_id'] if r['location_id'] is not None else mapped(db, r['newLocationUUID'])
        values = (r['name'], r['assetStatus'], r['barcode'], r['assetIdentifier'], r['assettype_id'], location,
                  r['riskRating'], r['groupcode1'], r['groupcode2'])
        existing = r['id'] if r['id'] > 0 else mapped(db, r['uuid'])
        if existing is None:
            cur = db.execute('INSERT INTO asset (name, assetStatus, barcode, assetIdentifier, assettype_id, location_id, '
                             'riskRating, groupcode1, groupcode2) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)', values)
            remember(db, r['uuid'], 'asset', cur.lastrowid)
        else:
            db.execute('UPDATE asset SET name = ?, assetStatus = ?, barcode = ?, assetIdentifier = ?, assettype_id = ?, '
                       'location_id = ?, riskRating = ?, groupcode1 = ?, groupcode2 = ? WHERE id = ?', values + (existing,))
        if r['oldassetid']:
            for sql in ('DELETE FROM assetattributedetail WHERE asset_id = ?', 'DELETE FROM testschedule WHERE asset_id = ?',
                        'DELETE FROM asset WHERE id = ?'):
                db.execute(sql, (r['oldassetid'],))


def store_attribute_details(db, rows):
    for r in rows:
        asset = r['asset_id'] if r['asset_id'] is not None else mapped(db, r['newAssetUUID'])
        existing = r['id'] if r['id'] > 0 else mapped(db, r['uuid'])
        if existing is None:
            cur = db.execute('INSERT INTO assetattributedetail (asset_id, assetattributedefinition_id, attributetext) VALUES (?, ?, ?)',
                             (asset, r['assetAttributeDefinition_id'], r['attributeText']))
            remember(db, r['uuid'], 'attributedetail', cur.lastrowid)
        else:
            db.execute('UPDATE assetattributedetail SET attributetext = ? WHERE id = ?', (r['attributeText'], existing))


def store_results(db, handheld_id, rows, notes, documents):
    """Results are kept; the schedule each one answers (its window holds the test date) is done."""
    for r in rows:
        asset = mapped(db, r['newAssetUUID']) or r['assetId']
        db.execute('INSERT OR REPLACE INTO result VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)',
                   (r['uuid'], handheld_id, asset, r['testId'], r['takenByUserId'], r['resultCompliance'], r['resultNumber'],
                    r['resultDate'], r['resultText'], r['barcodeScanned'], r['probeCaptured'], r['couldNotTest'],
                    r['testDate'], r['testDateString'], r['resultDateString']))
        db.execute("DELETE FROM testschedule WHERE test_id = ? AND asset_id = ? AND date(?, 'unixepoch') "
                   "BETWEEN date(mintolerancedate) AND date(maxtolerancedate)", (r['testId'], asset, (r['testDate'] or 0) / 1000))
    for n in notes:
        db.execute('DELETE FROM resultnote WHERE result_id = ?', (n['result_id'],))
        db.execute('INSERT INTO resultnote VALUES (?, ?, ?, ?, ?)',
                   (n['result_id'], n['watchUserList'], n['immediateActionRequired'], n['text'], n['status']))
    for d in documents:
        db.execute('INSERT OR REPLACE INTO document VALUES (?, ?, ?, ?, ?, ?)',
                   (d['submissionUuid'], d['result_id'], d['filename'], d['description'], d['keywords'], d['bytes']))


def upload(db, function, req):
    """locationUpload, assetUpload, dataUpload: the zipped SQLite file's handheld* rows are stored."""
    handheld_id = req.get('handheldID')
    clients = allowed_clients(db, handheld_id)
    if not clients:
        return reply('INVALID_HIDREG', 'This handheld is not registered.')
    client_id = int(req.get('clientID') or 0)
    if client_id not in clients:
        return reply('INVALID_CLIENT', 'This handheld may not send data for that client.')
    data = base64.b64decode(req['codedDBPayload']['dbpayload']['database'])
    work = tempfile.mkdtemp()
    try:
        with zipfile.ZipFile(io.BytesIO(data)) as z:
            for member in z.namelist():
                name = member.replace('\\', '/').split('/')[-1]
                if name:
                    with open(os.path.join(work, name), 'wb') as f:
                        f.write(z.read(member))
        wanted = {'locationUpload': 'locationsyncdata.dat', 'assetUpload': 'assetsyncdata.dat',
                  'dataUpload': 'resultsyncdata.dat'}[function]
        if not os.path.exists(os.path.join(work, wanted)):
            return reply('UPLOAD_FAILED', 'The upload holds no %s.' % wanted)
        src = sqlite3.connect(os.path.join(work, wanted))
        src.row_factory = sqlite3.Row

        def rows(table):
            return src.execute('SELECT * FROM %s' % table).fetchall()

        if function == 'locationUpload':
            store_locations(db, rows('handheldlocation'), client_id)
        elif function == 'assetUpload':
            store_assets(db, rows('handheldassetv2'))
            store_attribute_details(db, rows('handheldassetattributedetail'))
        else:
            store_results(db, handheld_id, rows('handheldresult'), rows('handheldresultnote'), rows('handhelddocument'))
        src.close()
        db.commit()
        return reply('DATA_UPLOAD_OK', 'OK')
    finally:
        shutil.rmtree(work)


class Handler(BaseHTTPRequestHandler):
    data_dir = None

    def send(self, status, body, content_type):
        self.send_response(status)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        self.send(200, b'IxroVan stand-in', 'text/plain')

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        function = self.path[len(PATH):] if self.path.startswith(PATH) else None
        try:
            req = json.loads(body.decode('utf-8') or '{}')
        except ValueError:
            return self.send(400, b'{"response":"BAD_REQUEST","message":"Not JSON"}', 'application/json')
        with LOCK:
            db = connect(self.data_dir)
            try:
                if function == 'registerHandheld':
                    answer = register(db, req)
                elif function == 'dataSyncRawZip':
                    data = download(db, req, self.data_dir)
                    if data is None:
                        return self.send(403, b'{"response":"INVALID_HIDREG","message":"Not registered for that client"}', 'application/json')
                    return self.send(200, data, 'application/octet-stream')
                elif function in ('locationUpload', 'assetUpload', 'dataUpload'):
                    answer = upload(db, function, req)
                else:
                    return self.send(404, b'{"response":"UNKNOWN_FUNCTION","message":"No such function"}', 'application/json')
            finally:
                db.close()
        self.send(200, json.dumps(answer).encode('utf-8'), 'application/json')


def make_certificates(cert_dir):
    """A CA and a certificate for localhost signed by it; the CA joins the machine's trust store.
    They are kept from run to run: Mono finds a CA by its name, so each CA made gets its own."""
    os.makedirs(cert_dir, exist_ok=True)
    ca_key, ca_crt = os.path.join(cert_dir, 'ca.key'), os.path.join(cert_dir, 'ca.crt')
    key, csr, crt = (os.path.join(cert_dir, n) for n in ('localhost.key', 'localhost.csr', 'localhost.crt'))
    ext = os.path.join(cert_dir, 'localhost.ext')
    if not os.path.exists(crt):
        subprocess.run(['openssl', 'req', '-x509', '-newkey', 'rsa:2048', '-nodes', '-keyout', ca_key, '-out', ca_crt,
                        '-days', '3650', '-subj', '/CN=QuateVo stand-in sync server CA %s' % os.urandom(4).hex()],
                       check=True, capture_output=True)
        with open(ext, 'w') as f:
            f.write('subjectAltName=DNS:localhost\nbasicConstraints=CA:FALSE\n'
                    'keyUsage=digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\n')
        subprocess.run(['openssl', 'req', '-newkey', 'rsa:2048', '-nodes', '-keyout', key, '-out', csr,
                        '-subj', '/CN=localhost'], check=True, capture_output=True)
        subprocess.run(['openssl', 'x509', '-req', '-in', csr, '-CA', ca_crt, '-CAkey', ca_key, '-CAcreateserial',
                        '-out', crt, '-days', '825', '-extfile', ext], check=True, capture_output=True)
    with open(ca_crt, 'rb') as f:
        ca = f.read()
    if not os.path.exists(TRUSTED_CA) or open(TRUSTED_CA, 'rb').read() != ca:
        shutil.copyfile(ca_crt, TRUSTED_CA)
        subprocess.run(['update-ca-certificates'], check=True, capture_output=True)
    return crt, key


def main():
    parser = argparse.ArgumentParser(description='Stand-in for the IxroVan sync server.')
    parser.add_argument('--data', default=os.environ.get('IXROVAN_DATA', '/tmp/ixrovan-standin'))
    parser.add_argument('--port', type=int, default=443)
    parser.add_argument('--http-port', type=int, default=80)
    parser.add_argument('--certs', default='/var/lib/quatevo-standin/certs')
    args = parser.parse_args()
    os.makedirs(args.data, exist_ok=True)
    Handler.data_dir = args.data
    connect(args.data).close()
    crt, key = make_certificates(args.certs)

    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(crt, key)
    https = ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    https.socket = context.wrap_socket(https.socket, server_side=True)
    http = ThreadingHTTPServer(('127.0.0.1', args.http_port), Handler)
    threading.Thread(target=http.serve_forever, daemon=True).start()
    print('IxroVan stand-in serving https://localhost:%d%s (data in %s)' % (args.port, PATH, args.data), flush=True)
    https.serve_forever()


if __name__ == '__main__':
    main()
