# Stand-in for the shop server (the shop's FTP account and its synchronisation scripts xml_in.php,
# xml_out.php, order_confirm.php, order_error.php) that the shop modules Pusty and Sydemex talk to.
#
#   /usr/bin/python3 stubs/sklep/sklep.py FOLDER FTP_PORT HTTP_PORT
#
# Listens on 127.0.0.1. Everything lives in FOLDER:
#   sklep.json        klucz (the shop key), login and haslo of the FTP account; written with defaults if missing
#   ftp/              the FTP account's root (towary.xml / towaryMaly.xml [.zip] are uploaded here)
#   produkty.xml      the product store, <produkty><produkt> by <id>
#   zamowienia.xml    the orders the shop holds, <zamowienia><zamowienie>
#   potwierdzenia.txt confirmed orders, one "ID<TAB>Dokument" a line
#   bledy.txt         error reports, one "ID<TAB>opis" a line
#   sklep.log         the server's log
# A script is known by the last part of its path, so both modules' addresses reach it.
import io, json, logging, os, sys, threading, zipfile
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

KATALOG, PORT_FTP, PORT_HTTP = os.path.abspath(sys.argv[1]), int(sys.argv[2]), int(sys.argv[3])
FTP_ROOT = os.path.join(KATALOG, "ftp")
PLIKI_PACZEK = ["towary.xml", "towaryMaly.xml"]  # the full package first, the small one updates it
blokada = threading.Lock()


def plik(nazwa):
    return os.path.join(KATALOG, nazwa)


def wczytaj_ustawienia():
    sciezka = plik("sklep.json")
    if not os.path.exists(sciezka):
        with open(sciezka, "w", encoding="utf-8") as f:
            json.dump({"klucz": "KLUCZ-SKLEPU", "login": "sklep", "haslo": "haslo"}, f, indent=1)
    with open(sciezka, encoding="utf-8") as f:
        return json.load(f)


def wczytaj_xml(nazwa, korzen):
    sciezka = plik(nazwa)
    if os.path.exists(sciezka) and os.path.getsize(sciezka) > 0:
        return ET.parse(sciezka).getroot()
    return ET.Element(korzen)


def zapisz_xml(nazwa, element):
    tymczasowy = plik(nazwa + ".tmp")
    ET.ElementTree(element).write(tymczasowy, encoding="utf-8", xml_declaration=True)
    os.replace(tymczasowy, plik(nazwa))


def dopisz(nazwa, *pola):
    with open(plik(nazwa), "a", encoding="utf-8") as f:
        f.write("\t".join(p.replace("\t", " ").replace("\r", " ").replace("\n", " ") for p in pola) + "\n")


def znajdz_paczki():
    """Uploaded package files anywhere under the FTP root, the full package first."""
    znalezione = []
    for nazwa in PLIKI_PACZEK:
        for katalog, _, pliki in os.walk(FTP_ROOT):
            for p in (nazwa, nazwa + ".zip"):
                if p in pliki:
                    znalezione.append(os.path.join(katalog, p))
    return znalezione


def tresc_paczki(sciezka):
    with open(sciezka, "rb") as f:
        dane = f.read()
    if sciezka.endswith(".zip"):
        with zipfile.ZipFile(io.BytesIO(dane)) as z:
            dane = z.read(z.namelist()[0])
    return ET.fromstring(dane)


def importuj_paczki():
    paczki = znajdz_paczki()
    if not paczki:
        return "ERROR: brak pliku xml do importu"
    sklep = wczytaj_xml("produkty.xml", "produkty")
    wg_id = {p.findtext("id"): p for p in sklep.findall("produkt")}
    ile = 0
    for sciezka in paczki:
        for nowy in tresc_paczki(sciezka).findall("produkt"):
            id_ = (nowy.findtext("id") or "").strip()
            produkt = wg_id.get(id_)
            if produkt is None:
                produkt = wg_id[id_] = ET.SubElement(sklep, "produkt")
            for pole in nowy:  # each field sent replaces the one kept
                stare = produkt.find(pole.tag)
                if stare is not None:
                    produkt.remove(stare)
                produkt.append(pole)
            ile += 1
        os.remove(sciezka)
    zapisz_xml("produkty.xml", sklep)
    return "OK: zaimportowano %d produktow" % ile


def numer(z):
    try:
        return int(z.findtext("numer").strip())
    except (AttributeError, ValueError):
        return None


def wydaj_zamowienia(od):
    wynik = ET.Element("zamowienia")
    for z in wczytaj_xml("zamowienia.xml", "zamowienia").findall("zamowienie"):
        n = numer(z)
        if od is None or n is None or n >= od:
            wynik.append(z)
    return '<?xml version="1.0" encoding="UTF-8"?>\n' + ET.tostring(wynik, encoding="unicode")


class Skrypty(BaseHTTPRequestHandler):
    def do_GET(self):
        adres = urlsplit(self.path)
        skrypt = adres.path.rstrip("/").rsplit("/", 1)[-1]
        parametry = {k: v[0] for k, v in parse_qs(adres.query, keep_blank_values=True).items()}
        klucz = parametry.get("lic", parametry.get("klucz"))
        zly_klucz = klucz is not None and klucz != wczytaj_ustawienia()["klucz"]
        brak_klucza = klucz is None and skrypt != "order_confirm.php"  # the confirmation may come without a key
        with blokada:
            if skrypt not in ("xml_in.php", "xml_out.php", "order_confirm.php", "order_error.php"):
                return self.odpowiedz(404, "ERROR: nie ma takiego skryptu: " + adres.path)
            if zly_klucz or brak_klucza:
                return self.odpowiedz(200, "ERROR: niepoprawny klucz sklepu")
            if skrypt == "xml_in.php":
                return self.odpowiedz(200, importuj_paczki())
            if skrypt == "xml_out.php":
                od = parametry.get("from", "")
                return self.odpowiedz(200, wydaj_zamowienia(int(od) if od.isdigit() else None), "text/xml")
            id_ = parametry.get("ID", "")
            zamowienia = wczytaj_xml("zamowienia.xml", "zamowienia").findall("zamowienie")
            if not any((z.findtext("numer") or "").strip() == id_ for z in zamowienia):
                return self.odpowiedz(200, "ERROR: brak zamowienia " + id_)
            if skrypt == "order_confirm.php":
                dopisz("potwierdzenia.txt", id_, parametry.get("Dokument", ""))
            else:
                dopisz("bledy.txt", id_, parametry.get("desc", ""))
            return self.odpowiedz(200, "OK")

    def odpowiedz(self, kod, tekst, typ="text/plain"):
        dane = tekst.encode("utf-8")
        self.send_response(kod)
        self.send_header("Content-Type", typ + "; charset=utf-8")
        self.send_header("Content-Length", str(len(dane)))
        self.end_headers()
        self.wfile.write(dane)

    def log_message(self, format, *args):
        logging.info("HTTP " + format, *args)


def main():
    os.makedirs(FTP_ROOT, exist_ok=True)
    # the folders of an installed shop: Sydemex's module import folder and the pictures
    for k in ("zdjecia", "modules/cstoresync/sync/import/zdjecia"):
        os.makedirs(os.path.join(FTP_ROOT, k), exist_ok=True)
    logging.basicConfig(filename=plik("sklep.log"), level=logging.INFO, format="%(asctime)s %(message)s")
    ustawienia = wczytaj_ustawienia()
    autoryzacja = DummyAuthorizer()
    autoryzacja.add_user(ustawienia["login"], ustawienia["haslo"], FTP_ROOT, perm="elradfmwMT")
    FTPHandler.authorizer = autoryzacja
    FTPHandler.auth_failed_timeout = 0  # answer a wrong password at once
    ftp = FTPServer(("127.0.0.1", PORT_FTP), FTPHandler)
    threading.Thread(target=ftp.serve_forever, daemon=True).start()
    http = ThreadingHTTPServer(("127.0.0.1", PORT_HTTP), Skrypty)
    print("Sklep: ftp://127.0.0.1:%d/ http://127.0.0.1:%d/ katalog %s" % (PORT_FTP, PORT_HTTP, KATALOG), flush=True)
    http.serve_forever()


if __name__ == "__main__":
    main()
