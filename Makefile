# closeLCD under Mono: stubs/libuser32.so stands in for Windows' user32.dll.
STUB = stubs/libuser32.so
EXE = src/bin/Release/closeLCD.exe
MONO_ENV = MONO_IOMAP=all LD_LIBRARY_PATH=$(CURDIR)/stubs$${LD_LIBRARY_PATH:+:$$LD_LIBRARY_PATH}

.PHONY: all test run

all: $(STUB)
	xbuild /p:Configuration=Release src/closeLCD.csproj

$(STUB): stubs/user32.c
	gcc -shared -fPIC -o $@ $< -lX11 -lpthread

test: all
	tmp=$$(mktemp -d) && mkdir $$tmp/config $$tmp/registry && \
	$(MONO_ENV) XDG_CONFIG_HOME=$$tmp/config MONO_REGISTRY_PATH=$$tmp/registry \
	xvfb-run -a dotnet test tests; rc=$$?; rm -rf $$tmp; exit $$rc

run: all
	$(MONO_ENV) mono $(EXE)
