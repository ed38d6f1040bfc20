#!/bin/sh
# Stand-in for a real printer: Debian's CUPS with its PDF printer (packages cups and
# printer-driver-cups-pdf). Starts cupsd when it isn't running and adds the printer "PDF" as the
# default; running it again changes nothing. What is printed lands as a PDF in ~/PDF.
set -e
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
    cupsd
    for i in 1 2 3 4 5 6 7 8 9 10; do
        lpstat -r 2>/dev/null | grep -q "is running" && break
        sleep 1
    done
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
    lpadmin -p PDF -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd -E
fi
lpadmin -d PDF
