#!/usr/bin/env bash
# Installs what the library needs off Windows: libgdiplus under System.Drawing, fonts, and the
# CUPS queue "PDF" that stands in for a printer (cups-pdf writes each job as a PDF into ~/PDF).
set -euo pipefail
SUDO=""
if [ "$(id -u)" -ne 0 ]; then SUDO=sudo; fi
export DEBIAN_FRONTEND=noninteractive
$SUDO apt-get update
$SUDO apt-get install -y --no-install-recommends libgdiplus cups printer-driver-cups-pdf fonts-liberation
if ! lpstat -r 2>/dev/null | grep -qx "scheduler is running"; then
    $SUDO cupsd
    for _ in $(seq 1 20); do
        lpstat -r 2>/dev/null | grep -qx "scheduler is running" && break
        sleep 0.5
    done
fi
$SUDO lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
