# Stand-in for SQL Server: TDS 7.4 on 127.0.0.1, queries run on SQLite. Usage: sqlserver.py PORT DB
import socket, sqlite3, struct, sys, threading


def send(c, data):
    for i in range(0, len(data), 4000):
        part = data[i:i + 4000]
        c.sendall(struct.pack('>BBHHBB', 4, i + 4000 >= len(data), len(part) + 8, 0, 1, 0) + part)


def name(s):
    return bytes([len(s)]) + s.encode('utf-16le')


def done(status, count):
    return struct.pack('<BHHQ', 0xfd, status, 0xc1, count)


def serve(c):
    db = sqlite3.connect(sys.argv[2])
    while True:
        data, status = b'', 0
        while not status & 1:
            head = c.recv(8, socket.MSG_WAITALL)
            if len(head) < 8:
                return
            kind, status, size = struct.unpack('>BBH', head[:4])
            data += c.recv(size - 8, socket.MSG_WAITALL)
        if kind == 0x12:  # PRELOGIN: no encryption
            send(c, b'\0\0\x0b\0\x06\x01\0\x11\0\x01\xff\x0f' + bytes(5) + b'\x02')
        elif kind == 0x10:  # LOGIN7
            ack = b'\x01\x74\0\0\x04' + name('stub') + bytes(4)
            send(c, b'\xad' + struct.pack('<H', len(ack)) + ack + done(0, 0))
        elif kind == 1:  # SQL batch
            cur = db.execute(data[struct.unpack('<I', data[:4])[0]:].decode('utf-16le'))
            rows = cur.fetchall()
            out = b'\x81' + struct.pack('<H', len(cur.description))
            for col in cur.description:
                out += struct.pack('<IHBH', 0, 1, 0xe7, 8000) + b'\x09\x04\xd0\x00\x34' + name(col[0])
            for row in rows:
                out += b'\xd1'
                for v in row:
                    v = v if v is None else str(v).encode('utf-16le')
                    out += b'\xff\xff' if v is None else struct.pack('<H', len(v)) + v
            send(c, out + done(0x10, len(rows)))


server = socket.create_server(('127.0.0.1', int(sys.argv[1])))
while True:
    threading.Thread(target=serve, args=(server.accept()[0],)).start()
