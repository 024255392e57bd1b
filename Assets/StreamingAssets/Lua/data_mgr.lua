-- data_mgr: the Lua data tables. QBaseLuaData calls data_mgr.Init once the player's data has been asked for,
-- and data_mgr.Clear when that data is dropped (log out, role change). No table is kept in Lua yet.
data_mgr = {}

function data_mgr.Init()
end

function data_mgr.Clear()
end
