{"flag":0,"title":"Server notice","content":"Welcome to the test server. The arena season ends on Sunday."}
