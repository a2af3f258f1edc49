CREATE TABLE userlogin (username VARCHAR(50), password VARCHAR(50));
