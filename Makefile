MCS = mcs -t:library -r:System.Web,System.Data,System.Configuration
DB = sample.db

src/bin/RportsApplication.dll: src/*.cs src/Reports/*.cs stubs/*.cs
	mkdir -p src/bin
	$(MCS) -out:src/bin/CrystalDecisions.Web.dll stubs/*.cs
	$(MCS),src/bin/CrystalDecisions.Web.dll -out:$@ src/*.cs src/Reports/*.cs

$(DB):
	sqlite3 $@ < sample.sql

start: src/bin/RportsApplication.dll $(DB)
	python3 stubs/sqlserver.py 1433 $(DB) & \
	fastcgi-mono-server4 /applications=/:$(CURDIR)/src /socket=tcp:127.0.0.1:9000 & \
	nginx -p $(CURDIR) -c nginx.conf

test: src/bin/RportsApplication.dll
	tests/page
