set -e
d=$(mktemp -d)
dotnet build src/client/manage_client/update -v q -o $d/b
u=$d/b/update
p=0 f=0
t() { if eval "$2"; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; fi; }
cd $d
printf '#!/bin/sh\nsleep 1; echo old >> %s/log\n' $d > app
printf '#!/bin/sh\necho new >> %s/log\n' $d > new
chmod +x app new
./app &
$u $d/app $d/new
t job '[ ! -e new ] && grep -q new app && [ "$(cat log)" = "$(printf "old\nnew")" ]'
t args '$u | grep -q 参数不足'
t fail '$u $d/app $d/none | grep -q "Update Failed" && [ -e app ]'
echo "$p passed, $f failed"
[ $f = 0 ]
