#!/usr/bin/env bash
# Stands in for the product's installer, which was not shipped. Run once on a new machine (as
# root; .ci/run runs it too). It installs from Debian's packages what the suite needs to build,
# run and be tested, creates the shared data folder with the folders the programs use but never
# create, puts DefaultParam.xml there, writes the values the programs read from
# HKLM\Software\pDoc Pro App Server through Mono's registry, and starts the CUPS-PDF printer.
set -euo pipefail
cd "$(dirname "$0")"

PACKAGES="mono-complete xvfb xdotool x11-utils imagemagick trayer poppler-utils cups printer-driver-cups-pdf"
if ! dpkg -s $PACKAGES >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $PACKAGES >/dev/null
fi

# %ProgramData% is /usr/share under Mono.
DATA="/usr/share/pDoc Pro App Server"
for folder in Monitor Input "Standard Forms" Documents "Field Definition Files"; do
    mkdir -p "$DATA/$folder"
done
[ -f "$DATA/DefaultParam.xml" ] || cp pDocProAdministratorDemo/DefaultParam.xml "$DATA/DefaultParam.xml"

# The authentication ID is generated once and kept.
csharp -e '
var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\pDoc Pro App Server");
if (string.IsNullOrEmpty(key.GetValue("AuthenticationID") as string)) key.SetValue("AuthenticationID", System.Guid.NewGuid().ToString());
key.SetValue("Version", "1.0.0");
key.SetValue("Copyright", "Copyright (C) 2026");
key.Close();'

# Printing: the CUPS-PDF queue, as the default printer, writes each job as a PDF file.
running() { lpstat -r 2>/dev/null | grep -qx "scheduler is running"; }
if ! running; then
    cupsd
    for i in $(seq 1 20); do running && break; sleep 0.5; done
fi
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null || lpadmin -p PDF -E -v cups-pdf:/ -m raw
lpadmin -d PDF
echo "setup done: data folder $DATA, registry values written, default printer $(lpstat -d)"
