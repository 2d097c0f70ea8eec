#!/usr/bin/env python3
# Stand-in for the video sites that the downloaders and the browser reach (YouTube and its
# videoplayback host, Google Video, niconico with its login, DMC and smile servers, Dailymotion,
# USTREAM, FC2) and for the update server, all reached through http_proxy: an HTTP proxy on
# 127.0.0.1 that answers absolute-URI http requests itself, and CONNECT by speaking TLS on the
# socket with a certificate for the host, signed by a local CA with the openssl command line.
# It serves the video files in SITES_MEDIA (id = file name without extension, title and length read
# with ffprobe); every stream is made from the file with ffmpeg on first use and cached.
# Environment: SITES_PORT (18080), SITES_MEDIA, SITES_STATE (cache and certificates),
# SITES_CA_CERT, SITES_CA_KEY, SITES_ACCOUNTS (JSON accounts file), UPDATE_VERSION (1.0.0.0).
# Python 3 standard library only.
import hashlib
import hmac
import html
import io
import json
import os
import re
import secrets
import shutil
import ssl
import subprocess
import sys
import threading
import time
import traceback
import zipfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, quote, urlsplit

ENV = os.environ.get
PORT = int(ENV('SITES_PORT') or 18080)
MEDIA = ENV('SITES_MEDIA') or 'media'
STATE = ENV('SITES_STATE') or 'state'
CA_CERT, CA_KEY, ACCOUNTS = ENV('SITES_CA_CERT', ''), ENV('SITES_CA_KEY', ''), ENV('SITES_ACCOUNTS', '')
VERSION = ENV('UPDATE_VERSION') or '1.0.0.0'
KEY = secrets.token_bytes(32)  # signs every URL, token and hash handed out; new on each start
EXTS = ('.mp4', '.m4v', '.mkv', '.webm', '.mov', '.avi', '.flv', '.mpg', '.mpeg', '.ts', '.wmv')
YT_CDN, SMILE = 'r1---sn-local.googlevideo.com', 'smile-com00.nicovideo.jp'
DMC_CDN, DM_CDN = 'pa01.dmc.nico', 'proxy-01.dailymotion.com'
LIFETIME = 60  # seconds a DMC session lives without a heartbeat
HTML, TEXT, JSON, M3U8 = 'text/html; charset=utf-8', 'text/plain; charset=utf-8', 'application/json', 'application/vnd.apple.mpegurl'


class Answer(Exception):
    """Ends a request with this status and body."""

    def __init__(self, code, text, ctype=HTML):
        super().__init__(code)
        self.code, self.text, self.ctype = code, text, ctype


def page(title, *body, head=''):
    return ('<!DOCTYPE html>\n<html><head><meta charset="utf-8"><title>%s</title>%s</head><body>\n%s\n</body></html>\n'
            % (title, head, '\n'.join(body)))


def fail(code, why):
    raise Answer(code, page(str(code), '<p>%s</p>' % esc(why)))


def esc(s):
    return html.escape(str(s)).replace('&#x27;', '&#39;')


def sign(*parts):
    return hmac.new(KEY, '|'.join(map(str, parts)).encode(), hashlib.sha256).hexdigest()[:32]


def check(sig, expiry, *parts):
    """Refuses a signature that is not ours for these parts and expiry, or whose expiry has passed."""
    if not (str(expiry).isdigit() and int(expiry) >= time.time()
            and hmac.compare_digest(str(sig or '').encode(), sign(*parts, expiry).encode())):
        fail(403, 'bad or expired signature')


def js(value):
    return json.dumps(value, separators=(',', ':'))


def later(hours=6):
    return int(time.time()) + hours * 3600


def accounts(site):
    try:
        with open(ACCOUNTS, encoding='utf-8') as f:
            return json.load(f).get(site, {})
    except (OSError, ValueError):
        return {}


# ---- logins: cookie value -> (site, account) ----
LOGINS = {}


def login(site, account):
    sid = secrets.token_hex(16)
    LOGINS[sid] = (site, account)
    return sid


def user(h, site, cookie):
    entry = LOGINS.get(h.cookies.get(cookie, ''))
    return entry[1] if entry and entry[0] == site else None


def cookie(name, value, domain):
    if value:
        return ('Set-Cookie', '%s=%s; Domain=%s; Path=/' % (name, value, domain))
    return ('Set-Cookie', '%s=deleted; Domain=%s; Path=/; Expires=Thu, 01 Jan 1970 00:00:00 GMT; Max-Age=0' % (name, domain))


# ---- media ----
def videos():
    found = {}
    try:
        for name in sorted(os.listdir(MEDIA)):
            stem, ext = os.path.splitext(name)
            if ext.lower() in EXTS and not name.startswith('.'):
                found.setdefault(stem, os.path.join(MEDIA, name))
    except OSError:
        pass
    return found


def need(vid):
    path = videos().get(vid or '')
    if not path:
        fail(404, 'no such video: %s' % vid)
    return path


INFO, LOCKS, LOCK = {}, {}, threading.Lock()


def info(vid):
    """title, duration (s) and whether there is sound, read with ffprobe."""
    path = need(vid)
    key = (path, os.path.getmtime(path))
    if INFO.get(vid, (None,))[0] != key:
        out = json.loads(subprocess.run(
            ['ffprobe', '-v', 'error', '-show_entries', 'format=duration:format_tags:stream=codec_type', '-of', 'json', path],
            capture_output=True, check=True).stdout)
        tags = {k.lower(): v for k, v in out['format'].get('tags', {}).items()}
        INFO[vid] = (key, {'title': tags.get('title') or vid, 'duration': float(out['format'].get('duration') or 0),
                           'audio': any(s.get('codec_type') == 'audio' for s in out.get('streams', []))})
    return INFO[vid][1]


def secs(vid):
    return int(info(vid)['duration'] + 0.5)


H264 = ['-c:v', 'libx264', '-preset', 'veryfast', '-pix_fmt', 'yuv420p']
AAC = ['-c:a', 'aac', '-b:a', '128k', '-ar', '44100']
MP4 = ['-movflags', '+faststart', '-f', 'mp4']


def height(h):
    return ['-vf', 'scale=-2:%d' % h]


KINDS = {  # kind: (extension, has video, has sound, ffmpeg output options)
    'yt18': ('mp4', 1, 1, height(360) + H264 + AAC + MP4),
    'yt136': ('mp4', 1, 0, height(720) + H264 + MP4),
    'yt140': ('m4a', 0, 1, AAC + MP4),
    'yt247': ('webm', 1, 0, height(720) + ['-c:v', 'libvpx-vp9', '-deadline', 'realtime', '-cpu-used', '8', '-b:v', '1M', '-f', 'webm']),
    'yt250': ('webm', 0, 1, ['-c:a', 'libopus', '-b:a', '64k', '-f', 'webm']),
    'flv': ('flv', 1, 1, H264 + AAC + ['-f', 'flv']),
    'mp4': ('mp4', 1, 1, H264 + AAC + MP4),
    'hq': ('mp4', 1, 1, height(720) + H264 + AAC + MP4),
    'nq': ('mp4', 1, 1, height(360) + H264 + AAC + MP4),
    'lq': ('mp4', 1, 1, height(240) + H264 + AAC + MP4),
    'hls': ('hls', 1, 1, H264 + AAC + ['-force_key_frames', 'expr:gte(t,n_forced*2)', '-f', 'hls', '-hls_time', '2', '-hls_playlist_type', 'vod']),
}


def stream(vid, kind):
    """The file made from the video for this kind (for hls a folder: index.m3u8 and N.ts), cached."""
    src = need(vid)
    ext, video, sound, opts = KINDS[kind]
    out = os.path.join(STATE, 'media', vid, kind + '.' + ext)
    with LOCK:
        lock = LOCKS.setdefault(out, threading.Lock())
    with lock:
        if os.path.exists(out) and os.path.getmtime(out) >= os.path.getmtime(src):
            return out
        i, tmp, amap = info(vid), out + '.part', '0:a:0'
        cmd = ['ffmpeg', '-v', 'error', '-y', '-i', src]
        if sound and not i['audio']:
            cmd += ['-f', 'lavfi', '-t', str(i['duration'] or 1), '-i', 'anullsrc=r=44100:cl=stereo']
            amap = '1:a:0'
        cmd += (['-map', '0:v:0'] if video else []) + (['-map', amap] if sound else []) + opts
        shutil.rmtree(tmp, ignore_errors=True)
        if ext == 'hls':
            os.makedirs(tmp)
            cmd += ['-hls_segment_filename', os.path.join(tmp, '%d.ts'), os.path.join(tmp, 'index.m3u8')]
        else:
            os.makedirs(os.path.dirname(out), exist_ok=True)
            cmd.append(tmp)
        done = subprocess.run(cmd, capture_output=True)
        if done.returncode:
            raise RuntimeError('ffmpeg failed for %s %s: %s' % (vid, kind, done.stderr.decode(errors='replace')))
        if os.path.isdir(out):
            shutil.rmtree(out)
        os.replace(tmp, out)
    return out


def playlist(vid, line):
    """The ffmpeg hls playlist of the video with each segment name N.ts replaced by line(N)."""
    with open(os.path.join(stream(vid, 'hls'), 'index.m3u8')) as f:
        return re.sub(r'^(\d+)\.ts$', lambda m: line(m.group(1)), f.read(), flags=re.M)


def segment(h, vid, n):
    path = os.path.join(stream(vid, 'hls'), '%s.ts' % n)
    if not os.path.isfile(path):
        fail(404, 'no such segment')
    h.send_file(path, 'video/mp2t')


def listing(link):
    return '<ul>\n%s\n</ul>' % '\n'.join('<li><a href="%s">%s</a></li>' % (esc(link(v)), esc(info(v)['title'])) for v in videos())


# ---- certificates ----
CONTEXTS, CERT_LOCK = {}, threading.Lock()


def tls_context(host):
    """A server context with a certificate for host signed by the CA, made once and kept on disk."""
    with CERT_LOCK:
        if host not in CONTEXTS:
            with open(CA_CERT, 'rb') as f:
                folder = os.path.join(STATE, 'certs', hashlib.sha256(f.read()).hexdigest()[:16])
            os.makedirs(folder, exist_ok=True)
            pem = os.path.join(folder, host + '.pem')
            if not os.path.exists(pem):
                key, csr, crt, ext = (pem + s for s in ('.key', '.csr', '.crt', '.ext'))
                with open(ext, 'w') as f:
                    f.write('subjectAltName=DNS:%s\nbasicConstraints=CA:FALSE\n'
                            'keyUsage=digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\n' % host)
                run = lambda *a: subprocess.run(['openssl', *a], check=True, capture_output=True)
                run('req', '-new', '-newkey', 'rsa:2048', '-nodes', '-keyout', key, '-subj', '/CN=' + host, '-out', csr)
                run('x509', '-req', '-in', csr, '-CA', CA_CERT, '-CAkey', CA_KEY, '-set_serial', '0x' + secrets.token_hex(8),
                    '-days', '365', '-sha256', '-extfile', ext, '-out', crt)
                with open(pem + '.part', 'w') as out, open(crt) as c, open(key) as k:
                    out.write(c.read() + k.read())
                os.replace(pem + '.part', pem)
                for f in (key, csr, crt, ext):
                    os.remove(f)
            ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
            ctx.load_cert_chain(pem)
            CONTEXTS[host] = ctx
        return CONTEXTS[host]


# ---- YouTube ----
YT = {'18': ('yt18', 'video/mp4'), '136': ('yt136', 'video/mp4'), '140': ('yt140', 'audio/mp4'),
      '247': ('yt247', 'video/webm'), '250': ('yt250', 'audio/webm')}


def youtube(h):
    if h.p == '/':
        return h.reply(200, page('YouTube', '<h1>YouTube</h1>', listing(lambda v: 'https://www.youtube.com/watch?v=' + v)))
    if h.p != '/watch':
        fail(404, 'no such page')
    vid = h.q.get('v', '')
    title, exp = info(vid)['title'], later()

    def fmt(itag, mime, label=None):
        f = {'itag': itag, 'url': 'https://%s/videoplayback?itag=%d&id=%s&expire=%d&sig=%s' % (YT_CDN, itag, vid, exp, sign('yt', vid, itag, exp)),
             'mimeType': mime}
        if label:
            f['qualityLabel'] = label
        return f
    config = {'args': {'video_id': vid, 'length_seconds': str(secs(vid))}, 'streamingData': {
        'formats': [fmt(18, 'video/mp4; codecs="avc1.42001E, mp4a.40.2"', '360p')],
        'adaptiveFormats': [fmt(136, 'video/mp4; codecs="avc1.4d401f"', '720p'), fmt(140, 'audio/mp4; codecs="mp4a.40.2"'),
                            fmt(247, 'video/webm; codecs="vp9"', '720p'), fmt(250, 'audio/webm; codecs="opus"')]}}
    text = js(config).replace('&', '\\u0026').replace('<', '\\u003c').replace('>', '\\u003e')
    h.reply(200, page(esc(title) + ' - YouTube', '<h1>%s</h1>' % esc(title),
                      '<script>var ytplayer = ytplayer || {};ytplayer.config = %s;</script>' % text))


def videoplayback(h):
    itag, vid = h.q.get('itag', ''), h.q.get('id', '')
    if h.p != '/videoplayback' or itag not in YT:
        fail(404, 'no such stream')
    need(vid)
    check(h.q.get('sig'), h.q.get('expire'), 'yt', vid, itag)
    h.send_file(stream(vid, YT[itag][0]), YT[itag][1])


# ---- Google Video ----
def google(h):
    if h.p == '/':
        return h.reply(200, page('Google Video', '<h1>Google Video</h1>', listing(lambda v: 'http://video.google.com/videoplay?docid=' + v)))
    vid = h.q.get('docid', '')
    if h.p in ('/videoplay', '/videohosted'):
        title, exp = info(vid)['title'], later()
        url = 'http://video.google.com/videodownload?docid=%s&expire=%d&sigh=%s' % (vid, exp, sign('gv', vid, exp))
        thumb = 'http://video.google.com/ThumbnailServer2?contentid=' + vid
        return h.reply(200, page(esc(title), '<h1>%s</h1>' % esc(title),
                                 "<script>var VP_videoDurationMs=%d;var flashvars='playerMode\\x3dnormal\\x26videoUrl\\x3d%s"
                                 "\\x26thumbnailUrl\\x3d%s\\x26autoPlay\\x3dtrue';</script>"
                                 % (info(vid)['duration'] * 1000, quote(url, safe=''), quote(thumb, safe=''))))
    if h.p != '/videodownload':
        fail(404, 'no such page')
    need(vid)
    check(h.q.get('sigh'), h.q.get('expire'), 'gv', vid)
    h.send_file(stream(vid, 'flv'), 'video/x-flv')


# ---- niconico ----
def nico_links(logged_in):
    if logged_in:
        return '<p><a href="https://secure.nicovideo.jp/secure/logout">ログアウト</a></p>'
    return '<p><a href="https://secure.nicovideo.jp/secure/login?site=niconico">ログイン</a></p>'


def user_id(mail):
    return str(int(hashlib.sha256(mail.encode()).hexdigest()[:7], 16))


def smile_url(vid):
    exp = later()
    return 'http://%s/smile?v=%s.%d.%s' % (SMILE, vid, exp, sign('smile', vid, exp))


def nico_data(vid, me):
    """The watch page's data: smileInfo always; for a logged-in session of a non-nm id the DMC
    session data, whose token is the text ConvertNicoHtml2Json rebuilds and whose signature we check."""
    video = {'id': vid, 'title': info(vid)['title'], 'duration': secs(vid), 'smileInfo': {'url': smile_url(vid), 'isSlowLine': False}}
    data = {'video': video, 'viewer': None}
    if me:
        uid = user_id(me)
        data['viewer'] = {'id': int(uid), 'isPremium': False}
        if not vid.startswith('nm'):
            proto, now = 'http' if vid.startswith('so') else 'hls', int(time.time() * 1000)
            player = 'nicovideo-6-' + sign('player', vid, uid)[:12]
            # Key order and compact form as ConvertNicoHtml2Json rebuilds it; no booleans in it.
            token = js({
                'service_id': 'nicovideo', 'player_id': player, 'recipe_id': 'nicovideo-' + vid,
                'service_user_id': uid, 'protocols': [{'name': proto, 'auth_type': 'ht2'}], 'videos': ['archive_h264_360p'],
                'audios': ['archive_aac_64kbps'], 'movies': [], 'created_time': now, 'expire_time': now + 86400000,
                'content_ids': ['out1'], 'heartbeat_lifetime': LIFETIME * 1000, 'content_key_timeout': 600000,
                'priority': 0.2, 'transfer_presets': []})
            video['dmcInfo'] = {'session_api': {
                'recipe_id': 'nicovideo-' + vid, 'player_id': player, 'videos': ['archive_h264_360p'],
                'audios': ['archive_aac_64kbps'], 'movies': [], 'protocols': [proto], 'auth_types': {proto: 'ht2'},
                'service_user_id': uid, 'token': token, 'signature': sign('dmc', token), 'content_id': 'out1',
                'heartbeat_lifetime': LIFETIME * 1000, 'content_key_timeout': 600000, 'priority': 0.2, 'transfer_presets': [],
                'urls': [{'url': 'https://api.dmc.nico/api/sessions', 'is_well_known_port': True, 'is_ssl': True}]}}
    return js(data)


def nico(h):
    me = user(h, 'nico', 'user_session')
    if h.p == '/':
        return h.reply(200, page('ニコニコ動画', '<h1>ニコニコ動画</h1>', nico_links(me), listing(lambda v: 'http://www.nicovideo.jp/watch/' + v)))
    if h.p.startswith('/watch/'):
        vid = h.p[len('/watch/'):]
        title = info(vid)['title']
        return h.reply(200, page(esc(title) + ' - ニコニコ動画', nico_links(me), '<h1>%s</h1>' % esc(title),
                                 '<div id="js-initial-watch-data" data-api-data="%s"></div>' % esc(nico_data(vid, me))))
    if h.p != '/api/getflv':
        fail(404, 'no such page')
    vid = h.q.get('v', '')
    need(vid)
    if not me:
        return h.reply(200, 'closed=1&done=true', TEXT)
    # The reader URL-decodes the whole answer before splitting it on '&', so the url has none.
    h.reply(200, 'thread_id=%s&l=%d&url=%s&done=true' % (int(re.sub(r'\D', '', vid) or 1), secs(vid), quote(smile_url(vid), safe='')), TEXT)


def nico_secure(h):
    if h.p in ('/secure/login.php', '/secure/login') and h.command == 'POST':
        mail, password = h.form.get('mail') or h.form.get('mail_tel', ''), h.form.get('password', '')
        if password and accounts('niconico').get(mail) == password:
            return h.reply(200, page('ログイン', '<p>ログインしました。</p>', nico_links(True), '<p><a href="http://www.nicovideo.jp/">トップ</a></p>'),
                           headers=[('x-niconico-authflag', '1'), cookie('user_session', login('nico', mail), '.nicovideo.jp')])
        return h.reply(200, page('ログイン', '<p>メールアドレスまたはパスワードが間違っています。</p>', nico_links(False)),
                       headers=[('x-niconico-authflag', '0')])
    if h.p == '/secure/login':
        return h.reply(200, page('ログイン', '<form method="post" action="https://secure.nicovideo.jp/secure/login.php?site=niconico">'
                                 '<input name="mail"><input name="password" type="password"><input type="submit" value="ログイン"></form>'))
    if h.p == '/secure/logout':
        LOGINS.pop(h.cookies.get('user_session', ''), None)
        return h.reply(200, page('ログアウト', '<p>ログアウトしました。</p>', nico_links(False)),
                       headers=[cookie('user_session', '', '.nicovideo.jp')])
    fail(404, 'no such page')


def smile(h):
    value = h.q.get('v', '')
    vid, exp, sig = (value[:-3] if value.endswith('as3') else value).rsplit('.', 2) if value.count('.') >= 2 else ('', '', '')
    if h.p != '/smile':
        fail(404, 'no such page')
    need(vid)
    check(sig, exp, 'smile', vid)
    h.send_file(stream(vid, 'flv'), 'video/x-flv')


DMC = {}  # session id -> {vid, proto, beat, life, session}


def alive(d):
    return d and time.time() - d['beat'] <= d['life']


def dmc_json(status, data=None):
    return js({'meta': {'status': status, 'message': 'ok' if status < 300 else 'refused'}, 'data': data})


def dmc_api(h):
    m = re.fullmatch(r'/api/sessions(?:/([0-9a-f]+))?', h.p)
    if not m or h.command not in ('POST', 'PUT'):
        fail(404, 'no such page')
    try:
        s = json.loads(h.body)['session']
        if m[1]:  # heartbeat
            d = DMC.get(m[1])
            if not alive(d) or s.get('id') != m[1]:
                raise Answer(403, dmc_json(403), JSON)
            d['beat'] = time.time()
            return h.reply(200, dmc_json(200, {'session': d['session']}), JSON)
        auth = s['session_operation_auth']['session_operation_auth_by_signature']
        token = auth['token']
        t = json.loads(token)
        if not hmac.compare_digest(str(auth['signature']).encode(), sign('dmc', token).encode()) or t['expire_time'] < time.time() * 1000:
            raise Answer(403, dmc_json(403), JSON)
        vid, proto, life = t['recipe_id'].replace('nicovideo-', '', 1), t['protocols'][0]['name'], t['heartbeat_lifetime'] / 1000
    except (ValueError, KeyError, TypeError, IndexError):
        raise Answer(400, dmc_json(400), JSON)
    need(vid)
    sid = secrets.token_hex(16)
    if proto == 'hls':
        uri = 'https://%s/hlsvod/ht2_nicovideo/nicovideo-%s_%s/master.m3u8?ht2_nicovideo=%s' % (DMC_CDN, vid, sid[:10], sid)
    else:
        uri = 'https://%s/vod/ht2_nicovideo/nicovideo-%s_%s.mp4?ht2_nicovideo=%s' % (DMC_CDN, vid, sid[:10], sid)
    session = dict({'id': sid}, **{k: v for k, v in s.items() if k not in ('id', 'content_uri')}, content_uri=uri)
    DMC[sid] = {'vid': vid, 'proto': proto, 'beat': time.time(), 'life': life, 'session': session}
    h.reply(201, dmc_json(201, {'session': session}), JSON)


def dmc_content(h):
    m = re.fullmatch(r'/(hlsvod|vod)/ht2_nicovideo/nicovideo-(.+)_([0-9a-f]{10})(\.mp4|/master\.m3u8|/1/ts/playlist\.m3u8|/1/ts/(\d+)\.ts)', h.p)
    if not m:
        fail(404, 'no such content')
    sid = h.q.get('ht2_nicovideo', '')
    d, vid = DMC.get(sid), m[2]
    if not (alive(d) and d['vid'] == vid and sid.startswith(m[3]) and (d['proto'] == 'hls') == (m[1] == 'hlsvod')):
        fail(403, 'no such session, or it has expired')
    if m[4] == '.mp4':
        return h.send_file(stream(vid, 'mp4'), 'video/mp4')
    if m[4] == '/master.m3u8':
        return h.reply(200, '#EXTM3U\n#EXT-X-VERSION:3\n#EXT-X-STREAM-INF:BANDWIDTH=600000\n1/ts/playlist.m3u8?ht2_nicovideo=%s\n' % sid, M3U8)
    if m[5] is None:
        return h.reply(200, playlist(vid, lambda n: '%s.ts?ht2_nicovideo=%s' % (n, sid)), M3U8)
    segment(h, vid, m[5])


# ---- Dailymotion ----
def dailymotion(h):
    if h.p in ('/', '/jp', '/jp/browse'):
        return h.reply(200, page('Dailymotion', '<h1>Dailymotion</h1>', listing(lambda v: 'https://www.dailymotion.com/video/' + v)))
    m = re.fullmatch(r'/video/([0-9A-Za-z]+)/?', h.p)
    if m:
        title = info(m[1])['title']
        config = {'context': {'video_id': m[1], 'locale': 'ja'},
                  'ad_sync_script_url': 'https://www.dailymotion.com/player/ad_sync.js?video=' + m[1]}
        return h.reply(200, page(esc(title) + ' - Video Dailymotion', '<h1>%s</h1>' % esc(title),
                                 '<script>window.__PLAYER_CONFIG__ = %s;</script>' % js(config).replace('/', '\\/')))
    vid = h.q.get('video', '')
    if h.p == '/player/ad_sync.js':
        need(vid)
        return h.reply(200, "(function(){var s=document.createElement('script');s.src='https://www.dailymotion.com/player/ad_sync_frame.js?video=%s';"
                       "document.head.appendChild(s);})();" % vid, 'application/javascript')
    if h.p == '/player/ad_sync_frame.js':
        need(vid)
        return h.reply(200, 'window.__AD_SYNC__=%s;' % js({'video': vid, 'synced': True}), 'application/javascript')
    m = re.fullmatch(r'/player/metadata/video/([0-9A-Za-z]+)', h.p)
    if m:
        exp = later()
        manifest = 'https://www.dailymotion.com/cdn/manifest/video/%s.m3u8?sec=%s&exp=%d' % (m[1], sign('dm', m[1], exp), exp)
        return h.reply(200, js({'id': m[1], 'title': info(m[1])['title'], 'duration': secs(m[1]),
                                'qualities': {'auto': [{'type': 'application/x-mpegURL', 'url': manifest}]}}).replace('/', '\\/'), JSON)
    m = re.fullmatch(r'/cdn/manifest/video/([0-9A-Za-z]+)\.m3u8', h.p)
    if not m:
        fail(404, 'no such page')
    need(m[1])
    check(h.q.get('sec'), h.q.get('exp'), 'dm', m[1])
    h.reply(200, '#EXTM3U\n#EXT-X-STREAM-INF:BANDWIDTH=600000,NAME="auto"\nhttps://%s/hls/%s/%s/%s/index.m3u8\n'
            % (DM_CDN, h.q['sec'], h.q['exp'], m[1]), M3U8)


def dm_proxy(h):
    m = re.fullmatch(r'/hls/([0-9a-f]+)/(\d+)/([0-9A-Za-z]+)/(index\.m3u8|(\d+)\.ts)', h.p)
    if not m:
        fail(404, 'no such page')
    need(m[3])
    check(m[1], m[2], 'dm', m[3])
    if m[5] is None:
        return h.reply(200, playlist(m[3], lambda n: '/hls/%s/%s/%s/%s.ts' % (m[1], m[2], m[3], n)), M3U8)
    segment(h, m[3], m[5])


# ---- USTREAM ----
def ustream(h):
    if h.p == '/':
        return h.reply(200, page('USTREAM', '<h1>USTREAM</h1>', listing(lambda v: 'http://www.ustream.tv/recorded/' + v)))
    m = re.fullmatch(r'/recorded/([^/]+)/?', h.p)
    if not m:
        fail(404, 'no such page')
    title = esc(info(m[1])['title'])
    thumb = 'http://static-cdn1.ustream.tv/i/video/picture/0/1/%s/%s_320x240_b.jpg' % (m[1], m[1])
    h.reply(200, page(title + ' - USTREAM', '<h1 data-editorial-title="%s">%s</h1>' % (title, title),
                      '<object type="application/x-shockwave-flash"><param name="flashvars" value="vid=%s&amp;autoplay=false"/></object>' % m[1],
                      '<script>var thumbnails = %s;</script>' % js({'default': thumb, 'small': thumb}),
                      head='<meta property=og:title content="%s"/>' % title))


def ustream_api(h):
    m = re.fullmatch(r'/videos/(.+)\.json', h.p)
    if not m:
        fail(404, 'no such page')
    exp = later()
    url = 'http://tcdn.ustream.tv/video/%s?preset_id=1&e=%d&h=%s&source=api' % (m[1], exp, sign('us', m[1], exp))
    h.reply(200, js({'video': {'id': m[1], 'title': info(m[1])['title'], 'length': '%.1f' % info(m[1])['duration'],
                               'media_urls': {'flv': url}}}), JSON)


def ustream_cdn(h):
    m = re.fullmatch(r'/video/(.+)', h.p)
    if not m:
        fail(404, 'no such page')
    need(m[1])
    check(h.q.get('h'), h.q.get('e'), 'us', m[1])
    h.send_file(stream(m[1], 'flv'), 'video/x-flv')


# ---- FC2 ----
def fc2_login(h):
    """(account, paid) of the request's live login, or ('', False)."""
    me = user(h, 'fc2', 'fcu')
    return (me, accounts('fc2').get(me, {}).get('paid') is True) if me else ('', False)


def fc2_links(me):
    if me:
        return '<p>%s <a href="http://video.fc2.com/logoff.php">ログアウト</a></p>' % esc(me)
    return '<p><a href="https://secure.id.fc2.com/index.php">ログイン</a></p>'


def fc2(h):
    me, paid = fc2_login(h)
    if h.p == '/':
        return h.reply(200, page('FC2動画', '<h1>FC2動画</h1>', fc2_links(me), listing(lambda v: 'http://video.fc2.com/content/' + v)))
    m = re.fullmatch(r'/(?:a/)?content/([^/]+)/?', h.p)
    if m:
        title = esc(info(m[1])['title'])
        return h.reply(200, page(title + ' - FC2動画', fc2_links(me), '<h1>%s</h1>' % title))
    m = re.fullmatch(r'/api/v3/videoplaylist/([^/]+)', h.p)
    if m:
        need(m[1])
        exp, sid = later(), h.cookies.get('fcu', '') if me else ''
        lists = {q: '/api/v3/videoplay/%s/%s?signature=%s&t=%d' % (q.upper(), m[1], sign('fc2', m[1], q.upper(), sid, exp), exp)
                 for q in (('hq', 'nq', 'lq') if paid else ('nq', 'lq'))}
        return h.reply(200, js({'playlist': lists}).replace('/', '\\/'), JSON)
    m = re.fullmatch(r'/api/v3/videoplay/(HQ|NQ|LQ)/([^/]+)', h.p)
    if m:
        need(m[2])
        check(h.q.get('signature'), h.q.get('t'), 'fc2', m[2], m[1], h.cookies.get('fcu', '') if me else '')
        if m[1] == 'HQ' and not paid:
            fail(403, 'paid members only')
        return h.send_file(stream(m[2], m[1].lower()), 'video/mp4')
    if h.p == '/payment_register':
        label = ('<span class="c-label-103">有料会員</span>' if paid else '<span class="c-label-101">無料会員</span>') if me else ''
        return h.reply(200, page('有料会員登録 - FC2動画', fc2_links(me), label))
    if h.p == '/payment_easy.php':
        return h.reply(200, page('有料会員プラン - FC2動画', fc2_links(me), '<p>有料会員プラン</p>'))
    if h.p == '/logoff.php':
        LOGINS.pop(h.cookies.get('fcu', ''), None)
        return h.reply(200, page('ログアウト - FC2動画', '<p>ログアウトしました。</p>', fc2_links('')), headers=[cookie('fcu', '', '.fc2.com')])
    fail(404, 'no such page')


def fc2_id(h):
    if h.p not in ('/', '/index.php'):
        fail(404, 'no such page')
    if h.command == 'POST' and h.form.get('mode') == 'login':
        email, password = h.form.get('email', ''), h.form.get('password', '')
        account = accounts('fc2').get(email) or {}
        if password and account.get('password') == password:
            return h.reply(200, page('FC2ID', '<p>ログインしました。</p>', fc2_links(email)),
                           headers=[cookie('fcu', login('fc2', email), '.fc2.com')])
        return h.reply(200, page('FC2ID', '<p>メールアドレスまたはパスワードが正しくありません。</p>', fc2_links('')))
    me = fc2_login(h)[0]
    h.reply(200, page('FC2ID', fc2_links(me), '' if me else '<form method="post" action="https://secure.id.fc2.com/index.php">'
                      '<input type="hidden" name="mode" value="login"><input name="email"><input name="password" type="password">'
                      '<input type="submit" value="ログイン"></form>'))


def fc2_top(h):
    if h.p != '/':
        fail(404, 'no such page')
    h.reply(200, page('FC2', '<p><a href="http://video.fc2.com/">FC2動画</a></p>'))


# ---- update server ----
def update(h):
    name = 'update-%s.zip' % VERSION
    if h.p == '/liveupdate/movie_soft_info/movInfo.php':
        return h.reply(200, '%s,http://www.melvovex.com/liveupdate/download/%s' % (VERSION, name), TEXT)
    if h.p != '/liveupdate/download/' + name:
        fail(404, 'no such file')
    data = io.BytesIO()
    with zipfile.ZipFile(data, 'w') as z:
        z.writestr(zipfile.ZipInfo('readme.txt', (2020, 1, 1, 0, 0, 0)), 'Update package, version %s.\n' % VERSION)
    h.reply(200, data.getvalue(), 'application/zip')


SITES = {
    'youtube.com': youtube, 'www.youtube.com': youtube, 'jp.youtube.com': youtube, YT_CDN: videoplayback,
    'video.google.com': google, 'video.google.co.jp': google,
    'www.nicovideo.jp': nico, 'secure.nicovideo.jp': nico_secure, SMILE: smile, 'api.dmc.nico': dmc_api, DMC_CDN: dmc_content,
    'www.dailymotion.com': dailymotion, DM_CDN: dm_proxy,
    'www.ustream.tv': ustream, 'api.ustream.tv': ustream_api, 'tcdn.ustream.tv': ustream_cdn,
    'video.fc2.com': fc2, 'secure.id.fc2.com': fc2_id, 'fc2.com': fc2_top, 'www.fc2.com': fc2_top,
    'www.melvovex.com': update,
}


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'
    timeout = 300

    def __init__(self, request, client_address, server, tls_host=None):
        self.tls_host = tls_host
        super().__init__(request, client_address, server)

    def log_message(self, fmt, *args):
        sys.stderr.write('%s %s\n' % (self.tls_host or '-', fmt % args))

    def do_CONNECT(self):
        host = self.path.rsplit(':', 1)[0].lower()
        if host not in SITES:
            return self.reply(404, page('404', 'no such site'))
        ctx = tls_context(host)
        self.send_response(200, 'Connection established')
        self.end_headers()
        self.close_connection = True
        try:
            tls = ctx.wrap_socket(self.connection, server_side=True)
        except (ssl.SSLError, OSError) as e:
            return self.log_error('TLS with %s failed: %s', host, e)
        try:
            Handler(tls, self.client_address, self.server, host)
        finally:
            tls.close()

    def do_GET(self):
        url = urlsplit(self.path)
        if self.tls_host:
            self.host = self.tls_host
        else:
            self.host = (url.hostname or self.headers.get('Host', '').split(':')[0]).lower()
        self.p, self.q = url.path or '/', dict(parse_qsl(url.query, keep_blank_values=True))
        size = int(self.headers.get('Content-Length') or 0)
        self.body = self.rfile.read(size) if size else b''
        self.form = dict(parse_qsl(self.body.decode('utf-8', 'replace'), keep_blank_values=True))
        self.cookies = dict(c.strip().split('=', 1) for c in self.headers.get('Cookie', '').split(';') if '=' in c)
        try:
            if self.host not in SITES:
                fail(404, 'no such site: %s' % self.host)
            SITES[self.host](self)
        except Answer as a:
            self.reply(a.code, a.text, a.ctype)
        except (ConnectionError, ssl.SSLError):
            self.close_connection = True
        except Exception:
            traceback.print_exc()
            self.reply(500, page('500', 'internal error'))

    do_POST = do_PUT = do_HEAD = do_GET

    def reply(self, code, body, ctype=HTML, headers=()):
        body = body.encode() if isinstance(body, str) else body
        self.send_response(code)
        for name, value in [('Content-Type', ctype), ('Content-Length', str(len(body)))] + list(headers):
            self.send_header(name, value)
        self.end_headers()
        if self.command != 'HEAD':
            self.wfile.write(body)

    def send_file(self, path, ctype):
        """Sends a byte range the request asks for, or the whole file chunked: with no
        Content-Length, as many video servers do."""
        size, code = os.path.getsize(path), 200
        start, end = 0, size - 1
        r = re.fullmatch(r'bytes=(\d*)-(\d*)', self.headers.get('Range', '').strip())
        if r and (r[1] or r[2]):
            start, end = (int(r[1]), int(r[2]) if r[2] else size - 1) if r[1] else (max(0, size - int(r[2])), size - 1)
            end, code = min(end, size - 1), 206
            if start > end:
                return self.reply(416, b'', TEXT, [('Content-Range', 'bytes */%d' % size)])
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Accept-Ranges', 'bytes')
        if code == 206:
            self.send_header('Content-Length', str(end - start + 1))
            self.send_header('Content-Range', 'bytes %d-%d/%d' % (start, end, size))
        else:
            self.send_header('Transfer-Encoding', 'chunked')
        self.end_headers()
        if self.command == 'HEAD':
            return
        with open(path, 'rb') as f:
            f.seek(start)
            left = end - start + 1
            while left > 0:
                chunk = f.read(min(65536, left))
                if not chunk:
                    break
                self.wfile.write(chunk if code == 206 else b'%x\r\n%s\r\n' % (len(chunk), chunk))
                left -= len(chunk)
        if code != 206:
            self.wfile.write(b'0\r\n\r\n')


class Server(ThreadingHTTPServer):
    daemon_threads = True

    def handle_error(self, request, client_address):
        if not isinstance(sys.exc_info()[1], (ConnectionError, ssl.SSLError, TimeoutError)):
            super().handle_error(request, client_address)  # a client that hangs up is no error


def main():
    os.makedirs(STATE, exist_ok=True)
    server = Server(('127.0.0.1', PORT), Handler)
    print('sites: proxy on 127.0.0.1:%d serving %s' % (PORT, ', '.join(sorted(videos())) or 'no videos'), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
