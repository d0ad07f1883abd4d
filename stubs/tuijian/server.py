# Stand-in for the recommended-games server: serves this folder's files to requests sent to it as an HTTP proxy,
# whose path names the whole URL. Usage: python3 server.py PORT
import functools, http.server, os, sys, urllib.parse

class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        return super().translate_path(urllib.parse.urlsplit(path).path)

    def log_message(self, *args):
        pass

folder = os.path.dirname(os.path.abspath(__file__))
http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), functools.partial(Handler, directory=folder)).serve_forever()
